using System.Collections;

/// <summary>
/// The chat: the lines of the whole-server channel, oldest first (WholeChat entries).
/// </summary>
public class ChatInput
{
    public static ArrayList wholeChat = new ArrayList();

    /// <summary>
    /// A fixed-size text field of a server struct or a table as a string: UTF-8, cut at the first NUL.
    /// </summary>
    public static string BytesToString(byte[] bytes)
    {
        return Converter.Bytes2String(bytes);
    }
}
