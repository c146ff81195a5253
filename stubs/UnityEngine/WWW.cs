// Stand-in for UnityEngine.WWW: an http(s) address is fetched by HttpClient in the background; a file://
// address is read at once. `yield return www` waits (CustomYieldInstruction) until isDone. A request is done in the frame after
// the one that made it: that frame waits for the answer (up to 10 s), so a run doesn't depend on the machine's speed.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();

        readonly Task<(byte[] m_Bytes, string m_Error)> m_Task;
        Texture2D m_Texture;
        readonly int m_Frame = Time.frameCount;

        public WWW(string p_url)
        {
            if (p_url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                m_Task = Task.FromResult(ReadFile(new Uri(p_url).LocalPath));
            }
            else
            {
                m_Task = Task.Run(() => Fetch(p_url));
            }
        }

        static (byte[], string) ReadFile(string p_path)
        {
            try
            {
                return (File.ReadAllBytes(p_path), null);
            }
            catch (Exception l_e) when (l_e is IOException || l_e is UnauthorizedAccessException)
            {
                return (new byte[0], "Couldn't open file " + p_path);
            }
        }

        // An HTTP error status gives Unity's "<code> <reason>" error; the body is kept either way.
        static async Task<(byte[], string)> Fetch(string p_url)
        {
            try
            {
                using HttpResponseMessage l_r = await s_Client.GetAsync(p_url).ConfigureAwait(false);
                byte[] l_body = await l_r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                return (l_body, l_r.IsSuccessStatusCode ? null : (int)l_r.StatusCode + " " + l_r.ReasonPhrase);
            }
            catch (Exception l_e) when (l_e is HttpRequestException || l_e is TaskCanceledException || l_e is UriFormatException || l_e is InvalidOperationException)
            {
                return (new byte[0], l_e.Message);
            }
        }

        public bool isDone => Time.frameCount > m_Frame && m_Task.Wait(10000);
        public override bool keepWaiting => !isDone;

        // Like Unity, the results are read only once the request is done.
        (byte[] m_Bytes, string m_Error) Result => isDone ? m_Task.Result : (new byte[0], null);

        public string error => Result.m_Error;
        public byte[] bytes => Result.m_Bytes;
        public string text => Encoding.UTF8.GetString(Result.m_Bytes).TrimStart('\uFEFF');

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(2, 2);
                    m_Texture.LoadImage(bytes);
                }
                return m_Texture;
            }
        }

        public static string EscapeURL(string p_s) => System.Web.HttpUtility.UrlEncode(p_s);

        public void Dispose() { }
    }
}
