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

    static XMap<string, uint> m_userInfo = new XMap<string, uint>();

    /// <summary>
    /// A word of a chat line that can be clicked: the link says what a click opens (type) and for
    /// what (key); an empty colour leaves the colour to the caller.
    /// </summary>
    public static string PackKeyword(string type, string key, string text, string color)
    {
        string link = "[url=" + type + "|" + key + "]" + text + "[/url]";
        return string.IsNullOrEmpty(color) ? link : "[" + color + "]" + link + "[-]";
    }

    /// <summary>
    /// Remembers a player's game id by name, for a click on the name or a private chat.
    /// </summary>
    public static void CollectUserInfo(string name, uint gameId)
    {
        m_userInfo[name] = gameId;
    }
}
