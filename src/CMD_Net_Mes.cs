/// <summary>
/// One message from a server: its main and sub codes and the payload that follows them.
/// </summary>
public class CMD_Net_Mes
{
    public uint dwMainID;
    public uint dwSubID;
    public byte[] byteData;
}
