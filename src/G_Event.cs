/// <summary>A town event: its dialog, two choices and icon.</summary>
public struct G_Event
{
    public byte[] cDialog;
    public byte[] cChoice1;
    public byte[] cChoice2;
    public byte[] cIcon;
}
