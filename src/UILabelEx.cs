/// <summary>
/// The UI text: the key is the Chinese text itself, so it is shown as written.
/// </summary>
public static class UILabelEx
{
    public static string Get(string key)
    {
        return key;
    }

    public static string Format(string format, params object[] args)
    {
        return string.Format(Get(format), args);
    }
}
