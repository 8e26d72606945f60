/// <summary>
/// The item kinds of the item table (G_ItemBase.iTID).
/// </summary>
public enum EItemTypeID
{
    ITI_EQUIP = 1,
    ITI_EQUIP_GREEN = 2,
    ITI_RUNE = 3,
    ITI_RESIST = 4,
    ITI_PARTNER_RUNE = 6,
}
