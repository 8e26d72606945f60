using UnityEngine;

/// <summary>
/// A row of item icons showing what a dungeon can drop.
/// </summary>
public class DropType : MonoBehaviour
{
    public float mSpace = 80f;

    public void DropTypeInit(int itemGroupId, bool bReset)
    {
        G_ItemGroup group = new G_ItemGroup();
        ScriptInfo.Get(ref group, "iID", itemGroupId);
        DropTypeInitByArray(group.aItemID, bReset);
    }

    /// <summary>
    /// One icon a listed item, 0 skipped; bReset clears the icons shown before.
    /// </summary>
    public void DropTypeInitByArray(int[] itemIds, bool bReset)
    {
        if (bReset)
        {
            GlobalMethod.DestroyChildren(transform);
        }
        if (itemIds == null)
        {
            return;
        }
        int index = 0;
        foreach (int id in itemIds)
        {
            if (id == 0)
            {
                continue;
            }
            float x = index * mSpace;
            ItemSlot.Create(gameObject, index++, id, 0, (slot) =>
            {
                slot.cachedTransform.localPosition = new Vector3(x, 0, 0);
            });
        }
    }
}
