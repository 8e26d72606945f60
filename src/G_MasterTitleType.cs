/// <summary>
/// Title ids of the title table that the code names.
/// </summary>
public enum G_MasterTitleType
{
    G_MasterTitle_Kill1 = 1,
}
