/// <summary>
/// The social window's user list; mSelectUserList is the row selected in it.
/// </summary>
public static class UserList
{
    public static object mSelectUserList;
}
