// Stand-in for the Unity engine's Texture2D: decodes 8-bit RGB and RGBA PNG images (not interlaced) into pixels.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        Color[] m_pixels = new Color[0];

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_pixels = new Color[width * height];
        }

        internal Texture2D() { }

        public bool LoadImage(byte[] data)
        {
            // Only a PNG signature passes. Unity's LoadImage also takes JPEG data, which gives
            // false here.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
                return false;
            int w = 0, h = 0, channels = 0;
            MemoryStream idat = new MemoryStream();
            for (int pos = 8; pos + 8 <= data.Length;)
            {
                int len = data[pos] << 24 | data[pos + 1] << 16 | data[pos + 2] << 8 | data[pos + 3];
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (type == "IHDR")
                {
                    w = data[pos + 8] << 24 | data[pos + 9] << 16 | data[pos + 10] << 8 | data[pos + 11];
                    h = data[pos + 12] << 24 | data[pos + 13] << 16 | data[pos + 14] << 8 | data[pos + 15];
                    channels = data[pos + 16] != 8 || data[pos + 20] != 0 ? 0 : data[pos + 17] == 6 ? 4 : data[pos + 17] == 2 ? 3 : 0;
                }
                else if (type == "IDAT")
                    idat.Write(data, pos + 8, len);
                pos += len + 12;
            }
            if (channels == 0)
                return false;

            // Each row is a filter byte and its pixels; the filters are undone against the row above.
            byte[] raw = new byte[h * (w * channels + 1)];
            using (ZLibStream z = new ZLibStream(new MemoryStream(idat.ToArray()), CompressionMode.Decompress))
                z.ReadExactly(raw);
            int stride = w * channels;
            byte[] prev = new byte[stride], row = new byte[stride];
            width = w;
            height = h;
            m_pixels = new Color[w * h];
            for (int y = 0; y < h; y++)
            {
                int filter = raw[y * (stride + 1)];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? row[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
                    int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                    int pred = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
                    row[i] = (byte)(raw[y * (stride + 1) + 1 + i] + pred);
                }
                // PNG rows run top-down; pixel row 0 is the bottom one.
                for (int x = 0; x < w; x++)
                {
                    int o = x * channels;
                    m_pixels[(h - 1 - y) * w + x] = new Color(row[o] / 255f, row[o + 1] / 255f, row[o + 2] / 255f, channels == 4 ? row[o + 3] / 255f : 1f);
                }
                byte[] t = prev; prev = row; row = t;
            }
            return true;
        }

        public Color GetPixel(int x, int y)
        {
            if (width == 0 || height == 0)
                return Color.clear;
            // Coordinates are always clamped here. Unity clamps or repeats them according to the
            // texture's wrap mode.
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return m_pixels[y * width + x];
        }
    }
}
