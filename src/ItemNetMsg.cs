/// <summary>
/// The package updates from the game server: each item record is stored under its package slot
/// (a count of 0 empties the slot), and the open window is told of it.
/// </summary>
public class ItemNetMsg : GameMsgHandler
{
    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_ITEM_INFO);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        foreach (CMD_G_ItemData item in Converter.Bytes2Structs<CMD_G_ItemData>(netData.byteData, 0))
        {
            PlayerData.MyData[DATATYPE.PACKAGE, item.iIndex] = item.iCount > 0 ? (object)item : null;
            if (MasterWnd.Wnd != null)
                MasterWnd.Wnd.UpdateDisplay(item);
        }
    }
}
