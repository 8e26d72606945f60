/// <summary>
/// VIP特权类型 (G_VipPrivilege.iType)
/// </summary>
public enum E_VIP_Define
{
    VIP_PRIVILEGE_HARVEST_ONCE = 1,     ///一键收获
    VIP_PRIVILEGE_TURNTABLE = 2,        ///转盘额外次数
}
