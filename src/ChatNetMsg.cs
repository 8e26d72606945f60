/// <summary>Receives the server's broadcast lines and puts them, tags turned into text, into the chat.</summary>
public class ChatNetMsg : GameMsgHandler
{
    private void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_CHAT_CITY, CMD_GAME.SUB_G_BROADCAST_CHAT);
    }

    /// <summary>
    /// While a wheel spins the town's chat line waits; the wheel shows the last line when it stops.
    /// </summary>
    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        string txt = ChatBroadcast.ParseTxt(ChatInput.BytesToString(netData.byteData));
        ChatMessage.SetStringToSystem(txt, MasterData.Status != MasterData.MasterStatus.STAT_TURNTABLE);
    }
}
