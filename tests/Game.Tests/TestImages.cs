/*
 * Builds an in-memory RGBA PNG with a chosen alpha per pixel: the scanlines are zlib-compressed
 * first, then the signature and the IHDR, IDAT and IEND chunks are written, each with its CRC.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

public static class TestImages
{
    // An RGBA PNG whose alpha the function gives for each pixel (x from the left, y from the top).
    public static byte[] Png(int w, int h, Func<int, int, byte> alpha)
    {
        MemoryStream raw = new MemoryStream();
        // leaveOpen keeps raw readable after the dispose that flushes z, so raw.ToArray must come
        // after this block.
        using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
        {
            for (int y = 0; y < h; y++)
            {
                // Filter type 0 (none) begins each scanline.
                z.WriteByte(0);
                for (int x = 0; x < w; x++)
                    z.Write(new byte[] { 200, 100, 50, alpha(x, y) });
            }
        }
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        void Chunk(string type, byte[] body)
        {
            byte[] head = Encoding.ASCII.GetBytes(type);
            png.Write(BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(body.Length)));
            png.Write(head);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in head.Concat(body))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            png.Write(BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(~crc)));
        }
        byte[] ihdr = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(ihdr, w);
        BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), h);
        ihdr[8] = 8;
        // Bit depth 8 and colour type 6 (RGBA); the other three bytes stay 0.
        ihdr[9] = 6;
        Chunk("IHDR", ihdr);
        Chunk("IDAT", raw.ToArray());
        Chunk("IEND", new byte[0]);
        return png.ToArray();
    }
}
