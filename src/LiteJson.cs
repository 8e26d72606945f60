/*
 * Collects key/value pairs and writes them as one flat JSON object with no nesting.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// A small JSON object builder: numbers are written bare, everything else as an escaped string.
/// </summary>
public class LiteJson
{
    Dictionary<string, object> m_values = new Dictionary<string, object>();

    public object this[string key]
    {
        // Setting an existing key replaces its value. There is no getter.
        set { m_values[key] = value; }
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("{");
        foreach (KeyValuePair<string, object> kv in m_values)
        {
            // The builder holds only "{" before the first pair, so every pair except the first
            // gets a leading comma.
            if (sb.Length > 1)
                sb.Append(',');
            sb.Append(Quote(kv.Key)).Append(':');
            // Only int, uint and long are written bare. A float is quoted, and null becomes "".
            // For example, a=1 and b=null give {"a":1,"b":""}.
            sb.Append(kv.Value is int || kv.Value is uint || kv.Value is long ? kv.Value.ToString() : Quote(kv.Value == null ? "" : kv.Value.ToString()));
        }
        return sb.Append('}').ToString();
    }

    static string Quote(string s)
    {
        // Only backslash and quote are escaped. The backslash goes first so the quote's escape is
        // not doubled.
        return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
