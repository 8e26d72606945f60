/// <summary>A tuning value.</summary>
public struct G_ValueRange
{
    public float fMinVal;
}
