/// <summary>A skill of the skill table.</summary>
public struct G_SkillMain
{
    public int iIcon;
}
