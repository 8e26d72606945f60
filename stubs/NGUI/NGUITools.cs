// Replacement for NGUI 2.x's NGUITools: no rendering, the UI library's own work only.
public static class NGUITools
{
}
