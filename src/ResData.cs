using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The build's resource strings (ResData.json in the data folder), read on first use.
/// </summary>
public static class ResData
{
    static JsonData s_data;

    public static string getString(string key, string def)
    {
        if (s_data == null)
            s_data = JsonMapper.ToObject(File.ReadAllText(Application.dataPath + "/ResData.json"));
        return s_data.ContainsKey(key) ? (string)s_data[key] : def;
    }
}
