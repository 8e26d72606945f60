/// <summary>
/// Puts messages into the chat.
/// </summary>
public class ChatMessage
{
    /// <summary>
    /// Adds a system line to the whole-server chat; bTownChat also shows it on the town chat line.
    /// </summary>
    public static void SetStringToSystem(string str, bool bTownChat)
    {
        WholeChat chat = new WholeChat();
        chat.chatTxt = str;
        ChatInput.wholeChat.Add(chat);
        if (bTownChat)
        {
            TownChat.UpdateTownChat(chat.chatTxt);
        }
    }
}
