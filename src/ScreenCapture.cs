/// <summary>
/// The capture of the screen for a scene transition; a level waits while it runs.
/// </summary>
public class ScreenCapture
{
    public static bool CaptureFlag;
}
