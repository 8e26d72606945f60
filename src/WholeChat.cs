/// <summary>
/// One line of the whole-server chat channel.
/// </summary>
public class WholeChat
{
    public string chatTxt;
}
