/// <summary>
/// The chat input.
/// </summary>
public class ChatInput
{
    /// <summary>
    /// A fixed-size text field of a server struct or a table as a string: UTF-8, cut at the first NUL.
    /// </summary>
    public static string BytesToString(byte[] bytes)
    {
        return Converter.Bytes2String(bytes);
    }
}
