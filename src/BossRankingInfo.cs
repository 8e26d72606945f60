/// <summary>
/// A boss damage ranking's texts.
/// </summary>
public static class BossRankingInfo
{
    /// <summary>
    /// Damage as shown: from 10000 on in 万 with one decimal, e.g. 123456 gives "12.3万".
    /// </summary>
    public static string HurtTxt(int hurt)
    {
        if (hurt >= 10000)
        {
            return (hurt / 10000f).ToString("0.0") + UILabelEx.Get("万");
        }
        return hurt.ToString();
    }
}
