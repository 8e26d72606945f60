using UnityEngine;

/// <summary>
/// A slot of the blessings tab's army column; a click highlights it and filters the window's
/// blessings by its army.
/// </summary>
public class ArmySlot : Slot<Army, CMD_G_ArmyInfo>
{
    public override string strObj
    {
        get
        {
            return "DynamicPrefabs/UIUnit/Army";
        }
    }

    protected override void OnClick()
    {
        foreach (ArmySlot slot in cachedTransform.parent.GetComponentsInChildren<ArmySlot>())
        {
            slot.Back.spriteName = "win_dikuang";
        }
        Back.spriteName = "win_dikuang2";
        NGUITools.FindInParents<MasterWnd>(gameObject).ShowItemTip(Obj);
    }
}
