using UnityEngine;

/// <summary>
/// An army's icon in an army slot; white when the player owns it (or it is the player's own
/// class), grey otherwise.
/// </summary>
public class Army : Obj<CMD_G_ArmyInfo>
{
    public UISprite spIcon;

    public override void Init(CMD_G_ArmyInfo data)
    {
        base.Init(data);
        spIcon.spriteName = "army_" + data.iArmyID;
        bool owned = data.iArmyID == TownMain.GetMasterInfo().iOccupation || PlayerData.MyData.GetDict((int)PQT_Data.Army).ContainsKey(data.iArmyID);
        spIcon.color = owned ? Color.white : Color.grey;
    }
}
