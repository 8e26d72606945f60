/*
 * Create instantiates the slot prefab under parent, sets the icon to the sprite "res_" plus the id
 * and the label to the count, then hands the slot to cb when one is given.
 */
using UnityEngine;

/// <summary>A slot showing an amount of one resource (1 gold, 2 diamond).</summary>
public class ResSlot : MSlot
{
    public const string PATH = "DynamicPrefabs/UIUnit/ResSlot";

    public UISprite spIcon;
    public UILabel lbCount;

    public static void Create(GameObject parent, int id, int count, MSlot.DelegateCreated cb = null)
    {
        ResSlot slot = AssetBundleLoader.AddChild(PATH, parent).GetComponent<ResSlot>();
        slot.spIcon.spriteName = "res_" + id;
        slot.lbCount.text = count.ToString();
        if (cb != null)
        {
            cb(slot);
        }
    }
}
