// Stand-in for the Unity engine (UnityEngine): WWW, an HTTP request over the network (HttpClient).
// new WWW(url) sends a GET, new WWW(url, form) POSTs the form's fields (url-encoded). The request runs
// in the background; a coroutine that yields the WWW resumes once isDone. Only this machine
// (127.0.0.1) is reached: a request elsewhere fails as on a device without network.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient s_hClient = new HttpClient(new HttpClientHandler { UseProxy = false });
        // Requests still running (the host lets them finish before it stops the server).
        internal static int s_iRunning;

        volatile bool m_bDone;
        byte[] m_arrBytes;
        string m_strText;
        string m_strError;

        public WWW(string url)
        {
            Begin(new HttpRequestMessage(HttpMethod.Get, url));
        }

        public WWW(string url, WWWForm form)
        {
            HttpRequestMessage hRequest = new HttpRequestMessage(HttpMethod.Post, url);
            hRequest.Content = new FormUrlEncodedContent(form.fields);
            Begin(hRequest);
        }

        void Begin(HttpRequestMessage hRequest)
        {
            System.Threading.Interlocked.Increment(ref s_iRunning);
            Task.Run(async () =>
            {
                try
                {
                    if (hRequest.RequestUri != null && hRequest.RequestUri.IsAbsoluteUri && !hRequest.RequestUri.IsLoopback)
                        throw new HttpRequestException("no network here beyond this machine: " + hRequest.RequestUri.Host);
                    using (HttpResponseMessage hResponse = await s_hClient.SendAsync(hRequest))
                    {
                        m_arrBytes = await hResponse.Content.ReadAsByteArrayAsync();
                        m_strText = System.Text.Encoding.UTF8.GetString(m_arrBytes);
                        if (!hResponse.IsSuccessStatusCode)
                        {
                            m_strError = (int)hResponse.StatusCode + " " + hResponse.ReasonPhrase;
                        }
                    }
                }
                catch (Exception e)
                {
                    m_strError = e.GetBaseException().Message;
                    m_arrBytes = new byte[0];
                    m_strText = string.Empty;
                }
                finally
                {
                    hRequest.Dispose();
                    m_bDone = true;
                    System.Threading.Interlocked.Decrement(ref s_iRunning);
                }
            });
        }

        public bool isDone
        {
            get { return m_bDone; }
        }

        // null while running and on success.
        public string error
        {
            get { return m_bDone ? m_strError : null; }
        }

        public string text
        {
            get { return m_bDone ? m_strText : string.Empty; }
        }

        public byte[] bytes
        {
            get { return m_bDone ? m_arrBytes : new byte[0]; }
        }
    }
}
