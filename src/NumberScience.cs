using System.Runtime.InteropServices;

/// <summary>
/// The player's own level of a blessing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NumberScience
{
    public int iScienceID;
    public int iGrade;
}
