/// <summary>
/// A package item in a forge window's item pages.
/// </summary>
public class ItemEntrySlot : ItemSlot
{
}
