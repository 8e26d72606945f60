// Stand-in for the Unity engine's WWW: downloads a file: URL or a loopback http: URL in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_client = new HttpClient();
        readonly Task m_task;
        byte[] m_bytes;

        public WWW(string url)
        {
            this.url = url;
            m_task = Task.Run(async () =>
            {
                try
                {
                    Uri uri = new Uri(url);
                    if (uri.IsFile) m_bytes = File.ReadAllBytes(uri.LocalPath);
                    else if (uri.Scheme == "http" && uri.IsLoopback) m_bytes = await s_client.GetByteArrayAsync(uri);
                    else error = "Unsupported URL: " + url;
                }
                catch (Exception e) { error = e.Message; }
            });
        }

        public string url { get; }
        public bool isDone { get { return m_task.IsCompleted; } }
        public string error { get; private set; }
        public byte[] bytes { get { return isDone && m_bytes != null ? m_bytes : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                LoadImageIntoTexture(tex);
                return tex;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

        public void Dispose() { }
    }
}
