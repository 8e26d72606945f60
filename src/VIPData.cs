/// <summary>
/// VIP数据：等级
/// </summary>
public class VIPData
{
    static int m_iGrade = 0;

    public static int GetGrade()
    {
        return m_iGrade;
    }
}
