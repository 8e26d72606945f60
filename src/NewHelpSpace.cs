 /*
  * Copies ID lists from ScriptInfo through an unmanaged buffer sized to the caller's array, four
  * bytes per Int32, so an eight-entry array offers 32 bytes. The returned count is how many IDs
  * were copied back, and the buffer is freed before returning.
  */
 using System;
using System.Runtime.InteropServices;

public class NewHelpSpace
{
    static public int GetAllMainId(ref int[] idList)
    {
        int intSize = Marshal.SizeOf(typeof(Int32));
        IntPtr buffer = Marshal.AllocHGlobal(idList.Length * intSize);
          
        int ret = 0;
        ret = ScriptInfo.G_GetAllMainID(ref buffer, idList.Length * intSize);
        Marshal.Copy(buffer, idList, 0, ret);
        Marshal.FreeHGlobal(buffer);
        return ret;
    }

    static public int GetAllSubId(MainButtonId MainId, ref int[] idList)
    {
        int intSize = Marshal.SizeOf(typeof(Int32));
        IntPtr buffer = Marshal.AllocHGlobal(idList.Length * intSize);
        
        int ret = 0;
        
        ret = ScriptInfo.G_GetAllSubID((int)MainId, ref buffer, idList.Length * intSize);
       
        Marshal.Copy(buffer, idList, 0, ret);
        Marshal.FreeHGlobal(buffer);
        
        return ret;
    }
}
