using UnityEngine;

/// <summary>
/// The build's manifest meta-data, read through the Java side; the default when a key is absent.
/// </summary>
public static class MetaData
{
    public static string getString(string key, string def)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                string value = jo.Call<string>("getMetaData", key);
                return value == null ? def : value;
            }
        }
    }

    public static int getInt(string key, int def)
    {
        return int.Parse(getString(key, def.ToString()));
    }

    public static bool getBoolean(string key, bool def)
    {
        return bool.Parse(getString(key, def.ToString()));
    }
}
