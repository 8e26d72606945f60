/// <summary>
/// Ranking list kinds. The plunder list is numbered 1, not 0.
/// </summary>
public enum ENUM_RANKING_LIST_TYPE
{
    PLUNDER = 1,
}
