/*
 * Converts network byte data: UTF-8 decoding cut at the first NUL, CR or LF, little-endian int
 * conversion, thin wrappers over StructTool, and Pack and Unpack, which append a marshaled struct
 * to the end of a byte buffer or take one from its front. Structs packed in order with Pack are
 * read back in the same order by repeated Unpack calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using UnityEngine;

public class Converter
{
    
    public static string RealTrim(ref byte[] cStr)
    {
        if (cStr == null)
        {
            Debug.LogError("null cStr");
            return string.Empty;
        }

        // The byte array itself is left unchanged; only the decoded string is passed by ref.
        var t = Encoding.UTF8.GetString(cStr);
        return RealTrim(ref t);
    }
    public static string RealTrim(byte[] cStr)
    {
        if (cStr == null)
        {
            Debug.LogError("null cStr");
            return string.Empty;
        }

        var t = Encoding.UTF8.GetString(cStr);
        return RealTrim(ref t);
    }
    /// <summary>
    /// Int From Bytes
    /// </summary>
    public static int Bytes2Int(byte[] bData)
    {
        if (bData.Length != 4)
        {
            Debug.LogWarning("err byte size =" + bData.Length);
            return 0;
        }

        // Little-endian: bData[0] is the lowest byte, e.g. {1, 1, 0, 0} gives 257; any length
        // other than 4 logs a warning and returns 0.
        return (int)bData[0] | (int)bData[1] << 8 | (int)bData[2] << 16 | (int)bData[3] << 24;
    }

    /// <summary>
    /// Bytes From Int
    /// </summary>
    public static byte[] Int2Bytes(int iInt)
    {
        byte[] bData = new byte[4];

        // Inverse of Bytes2Int, e.g. 258 gives {2, 1, 0, 0}.
        bData[0] = (byte)(iInt);
        bData[1] = (byte)(iInt >> 8);
        bData[2] = (byte)(iInt >> 16);
        bData[3] = (byte)(iInt >> 24);
        
        return bData;
    }

    public static string RealTrim(ref string szString)
    {
        szString = RealTrim(szString);
        return szString;
    }

    public static string RealTrim(string szString)
    {
        if (szString == null)
            return string.Empty;

        // Cuts at the first NUL, then the first CR, then the first LF, e.g. "ab" followed by CR,
        // LF and "cd" gives "ab"; null gives an empty string.
        int index = szString.IndexOf('\0');

        if (index >= 0)
            szString = szString.Substring(0, index);

        index = szString.IndexOf('\r');

        if (index >= 0)
            szString = szString.Substring(0, index);

        index = szString.IndexOf('\n');

        if (index >= 0)
            szString = szString.Substring(0, index);

        return szString;
    }

    /// <summary>
    /// byte[] to string 
    /// </summary>
    public static string Bytes2String(byte[] nbytes)
    {
        return nbytes == null ? string.Empty : RealTrim(Encoding.UTF8.GetString(nbytes));
    }

    public static byte[] Struct2Bytes<T>(T tStruct) where T : struct
    {
        return StructTool.BytesFromStruct<T>(tStruct);
    }

    public static T Bytes2Struct<T>(byte[] bData) where T : struct
    {
        return StructTool.StructFromBytes<T>(bData);
    }

    public static T[] Bytes2Structs<T>(byte[] bData, int iOffset = 0) where T : struct
    {
        return StructTool.StructsFromBytes<T>(bData, iOffset);
    }

    public static byte[] Structs2Bytes<T>(T[] s)where T : struct
    {
        return StructTool.BytesFromStructs<T>(s);
    }

    public static bool BytesCompare_Base64(string b1, string b2)
    {
        if (b1 == null || b2 == null)
            return false;

        // Compares the trimmed text, so inputs that differ only after the first NUL, CR or LF are
        // equal; null on either side gives false.
        return (RealTrim(b1) == RealTrim(b2));
    }

    public static bool BytesCompare_Base64(byte[] b1, byte[] b2)
    {
        if (b1 == null || b2 == null)
            return false;

        string t1 = RealTrim(b1);
        string t2 = RealTrim(b2);

        return t1 == t2;
    }
    

    /// <summary>
    /// 打包
    /// </summary>
    public static void Pack<T>(ref byte[] nbytes, T data) where T : struct
    {
        int len = Marshal.SizeOf(typeof(T));
        // A null buffer counts as empty; the struct is marshaled through a temporary unmanaged
        // block and its bytes appended after the existing ones.
        int nSrc = nbytes == null ? 0 : nbytes.Length;
        byte[] nTemp = new byte[nSrc + len];

        if (nSrc > 0)
            Array.Copy(nbytes, nTemp, nSrc);

        IntPtr structPtr = Marshal.AllocHGlobal(len);
        Marshal.StructureToPtr(data, structPtr, false);
        Marshal.Copy(structPtr, nTemp, nSrc, len);
        Marshal.FreeHGlobal(structPtr);

        nbytes = nTemp;
    }

    /// <summary>
    /// 解包
    /// </summary>
    public static T Unpack<T>(ref byte[] nbytes) where T : struct
    {
        int len = Marshal.SizeOf(typeof(T));
        if (len > nbytes.Length)
            throw new IndexOutOfRangeException(string.Format("Unpack Fail: Try to unpack {1}({2}) from bytes[{0}]", nbytes.Length, typeof(T), len));

        IntPtr Ptr = Marshal.AllocHGlobal(len);

        Marshal.Copy(nbytes, 0, Ptr, len);
        T result = (T)Marshal.PtrToStructure(Ptr, typeof(T));
        Marshal.FreeHGlobal(Ptr);


        // The buffer is replaced by the bytes after the struct, e.g. 10 bytes and a 4-byte struct
        // leave 6; a buffer shorter than the struct throws before anything is read.
        byte[] nLast = new byte[nbytes.Length - len];
        Array.Copy(nbytes, len, nLast, 0, nLast.Length);
        nbytes = nLast;

        return result;
    }

}
