/// <summary>
/// VIP特权：某VIP等级(iGrade)的某项特权(iType)的值
/// </summary>
public struct G_VipPrivilege
{
    public float fPriProperty;
}
