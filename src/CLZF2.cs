using System;

/// <summary>
/// LZF compression as the data files use it: raw blocks with no header.
/// </summary>
public class CLZF2
{
    /// <summary>
    /// A control byte below 32 is followed by that many plus one literal bytes; a higher one is a
    /// back reference: length from its top 3 bits (7 = one more length byte), plus 2, at the
    /// distance given by its low 5 bits and the next byte, plus 1.
    /// </summary>
    public static byte[] DllDecompress(byte[] input)
    {
        byte[] output = new byte[Math.Max(input.Length * 2, 64)];
        int ip = 0;
        int op = 0;
        while (ip < input.Length)
        {
            int ctrl = input[ip++];
            if (ctrl < 32)
            {
                ctrl++;
                Ensure(ref output, op + ctrl);
                Buffer.BlockCopy(input, ip, output, op, ctrl);
                ip += ctrl;
                op += ctrl;
            }
            else
            {
                int len = ctrl >> 5;
                if (len == 7)
                    len += input[ip++];
                int refPos = op - ((ctrl & 0x1f) << 8) - input[ip++] - 1;
                len += 2;
                Ensure(ref output, op + len);
                // Byte by byte: the copy may overlap the bytes it is writing.
                for (int i = 0; i < len; ++i)
                    output[op++] = output[refPos++];
            }
        }
        Array.Resize(ref output, op);
        return output;
    }

    static void Ensure(ref byte[] buf, int size)
    {
        if (size > buf.Length)
            Array.Resize(ref buf, Math.Max(size, buf.Length * 2));
    }
}
