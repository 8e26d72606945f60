/*
 * A slot that shows one buff: a fixed "N/A" time, the buff item's description, and an arrow whose
 * sprite changes when the buff's first attribute is negative.
 */
using UnityEngine;

public class PetBuffSlot : BaseSlot
{
    public const string Prefab = "DynamicPrefabs/UIUnit/PetBuffSlot";

    public UILabel lbTime;
    public UILabel lbEffect;
    public UISprite spArrow;
    int mBuffGroup;

    private void Awake()
    {
        MvToggle = MoveToggle.None;
    }

    public override BaseObj AddObj(System.ValueType data, GameObject parent)
    {
        BaseObj val = base.AddObj(data, parent);
        Buff buff = Obj as Buff;
        
        lbTime.text = "N/A";
        lbEffect.text = Converter.Bytes2String(Item.GetBase(buff.Data.iID).szDesc);
        var attr = new G_ItemBuff();
        ScriptInfo.GetItemBuff(buff.Data.iID, ref attr);
        // Only the first attribute decides the arrow. A negative value such as -10 picks the other
        // sprite, while zero or more keeps the prefab's sprite.
        if (attr.Attr[0].fValue < 0) spArrow.spriteName = "win_jiantou2";
        return val;
    }

    public override string strObj
    {
        get
        {
            return "DynamicPrefabs/UIUnit/Buff";
        }
    }
}
