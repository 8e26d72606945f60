using System;
using System.Runtime.InteropServices;

/// <summary>
/// Lays sequential structs out as bytes and back through Marshal, as the wire and Converter expect.
/// </summary>
public static class StructTool
{
    public static byte[] BytesFromStruct<T>(T tStruct) where T : struct
    {
        int len = Marshal.SizeOf(typeof(T));
        byte[] bData = new byte[len];
        IntPtr ptr = Marshal.AllocHGlobal(len);
        try
        {
            Marshal.StructureToPtr(tStruct, ptr, false);
            Marshal.Copy(ptr, bData, 0, len);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
        return bData;
    }

    /// <summary>
    /// Reads one struct from the start of bData; a shorter input is padded with zeros.
    /// </summary>
    public static T StructFromBytes<T>(byte[] bData, int iOffset = 0) where T : struct
    {
        int len = Marshal.SizeOf(typeof(T));
        byte[] buf = new byte[len];
        if (bData != null && bData.Length > iOffset)
            Array.Copy(bData, iOffset, buf, 0, Math.Min(len, bData.Length - iOffset));

        IntPtr ptr = Marshal.AllocHGlobal(len);
        try
        {
            Marshal.Copy(buf, 0, ptr, len);
            return (T)Marshal.PtrToStructure(ptr, typeof(T));
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
    }

    /// <summary>
    /// Reads as many whole structs as the bytes after iOffset hold.
    /// </summary>
    public static T[] StructsFromBytes<T>(byte[] bData, int iOffset) where T : struct
    {
        int len = Marshal.SizeOf(typeof(T));
        int count = bData == null || bData.Length <= iOffset ? 0 : (bData.Length - iOffset) / len;
        T[] result = new T[count];
        for (int i = 0; i < count; i++)
            result[i] = StructFromBytes<T>(bData, iOffset + i * len);
        return result;
    }

    public static byte[] BytesFromStructs<T>(T[] s) where T : struct
    {
        int len = Marshal.SizeOf(typeof(T));
        byte[] bData = new byte[len * (s == null ? 0 : s.Length)];
        for (int i = 0; i < bData.Length / len; i++)
            Array.Copy(BytesFromStruct(s[i]), 0, bData, i * len, len);
        return bData;
    }
}
