/// <summary>
/// The help window's main topics: the help table's main ids.
/// </summary>
public enum MainButtonId
{
    MainButton_PlayKind = 1,
    MainButton_Building = 2,
    MainButton_Fight = 3,
    MainButton_Other = 4,
}
