/*
 * Checks that a logout request sent through Server travels over real HTTP to a loopback listener,
 * and that the reply reaches the caller's callback. The test picks a free port, starts LocalServer
 * on it and points the server path at its URL. It then sends the logout and pumps frames until the
 * callback has set the reply. LocalServer's background thread records each request's path and body
 * in lists that the assertions read afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using static TestSupport;

/// <summary>
/// InternetData's requests through real HTTP to a listener on 127.0.0.1.
/// </summary>
public class OwnClassesTests
{
    public OwnClassesTests()
    {
        // xUnit builds a new instance for each test, so every test starts from a reset host.
        Player.Host.Reset();
    }

    [Fact]
    public void ServerRequestReplyReachesTheCallback()
    {
        using (LocalServer hServer = new LocalServer(FreePort(), "{\"RESULT\":\"SUCCESS\",\"DATA\":{}}"))
        {
            Server.GetInstance().m_strServerPath = hServer.Url;
            string strReply = null;
            CLogoutInfo hInfo = new CLogoutInfo();
            hInfo.m_nMemberSID = "7";
            hInfo.m_nPlayerSID = "8";
            hInfo.m_strAuth_key = "key";
            hInfo.m_nLoginTime = "100";

            Server.GetInstance().Logout(hInfo, delegate(string strJSON) { strReply = strJSON; });
            // The reply comes in on a later frame, so frames run until the callback has fired or
            // ten seconds pass.
            FramesUntil(() => strReply != null);

            Assert.Equal("SUCCESS", InternetData.GetInstance().GetJsonData<CLogoutInfoResult>(strReply).RESULT);
            // RawUrl keeps the query string, so the path includes the request type.
            Assert.Equal("/protocol/user/?type=logout", hServer.Paths[0]);
            Assert.Contains("m_nMemberSID=7", hServer.Bodies[0]);
        }
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is read back and released for LocalServer
        // to bind.
        TcpListener hProbe = new TcpListener(IPAddress.Loopback, 0);
        hProbe.Start();
        int iPort = ((IPEndPoint)hProbe.LocalEndpoint).Port;
        hProbe.Stop();
        return iPort;
    }

    /// <summary>
    /// Answers every request with one fixed text and keeps each request's path and body.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        readonly HttpListener m_hListener = new HttpListener();
        readonly string m_strReply;
        public readonly string Url;
        public readonly List<string> Paths = new List<string>();
        public readonly List<string> Bodies = new List<string>();

        public LocalServer(int iPort, string strReply)
        {
            Url = "http://127.0.0.1:" + iPort;
            m_strReply = strReply;
            // HttpListener prefixes must end with a slash.
            m_hListener.Prefixes.Add(Url + "/");
            m_hListener.Start();
            Thread hThread = new Thread(Serve);
            hThread.IsBackground = true;
            hThread.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // This blocks until a request arrives; once Dispose closes the listener, it
                    // throws, and the catches below end the thread.
                    HttpListenerContext hContext = m_hListener.GetContext();
                    using (StreamReader hReader = new StreamReader(hContext.Request.InputStream))
                    {
                        string strBody = hReader.ReadToEnd();
                        // Both lists are filled on this thread and read by the test thread.
                        lock (Bodies)
                        {
                            Paths.Add(hContext.Request.RawUrl);
                            // The body is URL-decoded so the assertions can match plain text such
                            // as m_nMemberSID=7.
                            Bodies.Add(WebUtility.UrlDecode(strBody));
                        }
                    }
                    byte[] xReply = Encoding.UTF8.GetBytes(m_strReply);
                    hContext.Response.OutputStream.Write(xReply, 0, xReply.Length);
                    hContext.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            m_hListener.Close();
        }
    }
}
