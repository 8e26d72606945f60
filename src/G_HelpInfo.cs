/// <summary>A help page, by main and sub topic.</summary>
public struct G_HelpInfo
{
    public byte[] cName;
    public byte[] cDesc1;
    public byte[] cDesc2;
    public byte[] cDesc3;
    public byte[] cDesc4;
    public byte[] cDesc5;
    public byte[] cDesc6;
    public byte[] cDesc7;
    public byte[] cDesc8;
    public byte[] cDesc9;
}
