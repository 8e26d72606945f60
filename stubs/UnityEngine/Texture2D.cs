// Stand-in for the Unity engine's Texture2D: keeps the image bytes and its size; pixels stay blank.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        byte[] m_bytes = new byte[0];

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        internal Texture2D() { }

        public bool LoadImage(byte[] data)
        {
            m_bytes = data;
            bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            if (png)
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            return png;
        }

        public Color GetPixel(int x, int y) { return Color.clear; }
    }
}
