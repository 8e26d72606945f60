/// <summary>MyData slot numbers (see also DATATYPE and PlayerDataType, which share the one numbering).</summary>
public enum PQT_Data
{
    Master = 0,
    Army = 8,
    Title = 20,
}
