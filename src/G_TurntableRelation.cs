/// <summary>The relation row of a lottery wheel.</summary>
public struct G_TurntableRelation
{
}
