/// <summary>
/// Resource IDs of the reward tables.
/// </summary>
public enum E_SubResType
{
    eGold = 1,
    eFood = 4,
    ePlayerXP = 10,
    eCiviConstrib = 12,
}
