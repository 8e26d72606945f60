using System.Runtime.InteropServices;

/// <summary>
/// A skill the player has (SUB_G_SKILL_INFO).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_SkillData
{
    public int iID;
}
