// Stand-in for the Unity engine's WWW: downloads a file: URL or a loopback http: URL in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        static readonly HttpClient s_client = new HttpClient();
        readonly Task m_task;
        byte[] m_bytes;

        public WWW(string url)
        {
            m_task = Task.Run(async () =>
            {
                try
                {
                    Uri uri = new Uri(url);
                    // Other URLs finish with no bytes here. Unity's WWW also fetches remote http
                    // and https URLs.
                    if (uri.IsFile) m_bytes = File.ReadAllBytes(uri.LocalPath);
                    else if (uri.Scheme == "http" && uri.IsLoopback) m_bytes = await s_client.GetByteArrayAsync(uri);
                }
                catch (Exception) { }
            });
        }

        public bool isDone { get { return m_task.IsCompleted; } }
        public byte[] bytes { get { return isDone && m_bytes != null ? m_bytes : new byte[0]; } }
        public int size { get { return bytes.Length; } }

        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
    }
}
