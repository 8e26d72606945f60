/// <summary>
/// 奖励物品类型 (G_NomalValue.iType)
/// </summary>
public enum ENUM_ItemType
{
    ITEM_TYPE_RES = 1,      ///资源
    ITEM_TYPE_MATERIAL = 2, ///道具
}
