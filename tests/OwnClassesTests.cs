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
/// InternetData's outcomes through real requests to a listener on 127.0.0.1, the server clock and
/// the cipher.
/// </summary>
public class OwnClassesTests
{
    const string Maintenance = "{\"RESULT\":\"FAIL\",\"DATA\":{\"ERROR_CODE\":\"UNDER_MAINTENANCE\",\"ERROR_DESC\":\"Checking\",\"UNDER_PROGRESS\":\"45\",\"UNDER_PROGRESS_TITLE\":\"T\",\"UNDER_PROGRESS_TEXT\":\"X\"}}";

    public OwnClassesTests()
    {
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
            FramesUntil(() => strReply != null);

            Assert.Equal("SUCCESS", InternetData.GetInstance().GetJsonData<CLogoutInfoResult>(strReply).RESULT);
            Assert.Equal("/protocol/user/?type=logout", hServer.Paths[0]);
            Assert.Contains("m_nMemberSID=7", hServer.Bodies[0]);
        }
    }

    [Fact]
    public void UnreachableServerGoesToFailHandlerAndRetryResends()
    {
        int iPort = FreePort();
        string strURL = "http://127.0.0.1:" + iPort + "/protocol/game/?type=checkwing";
        Dictionary<string, string> hData = new Dictionary<string, string>();
        hData.Add("m_nMemberSID", "7");
        CRetryObject hRetry = null;
        string strReply = null;
        OnLoadComplete onComplete = delegate(string strJSON) { strReply = strJSON; };
        InternetData.GetInstance().SetConnectionFailEvent(delegate(CRetryObject hObject) { hRetry = hObject; });

        InternetData.GetInstance().POST(strURL, hData, onComplete);
        FramesUntil(() => hRetry != null);

        Assert.NotNull(hRetry);
        Assert.Null(strReply);
        Assert.Equal(strURL, hRetry.strURL);
        Assert.Same(hData, hRetry.hPostData);

        using (LocalServer hServer = new LocalServer(iPort, "{\"RESULT\":\"SUCCESS\",\"DATA\":{}}"))
        {
            InternetData.GetInstance().POST_RETRY(hRetry.strURL, hRetry.hPostData, hRetry._OnLoadCompleteMsg);
            FramesUntil(() => strReply != null);

            Assert.Equal("{\"RESULT\":\"SUCCESS\",\"DATA\":{}}", strReply);
            Assert.Contains("m_nMemberSID=7", hServer.Bodies[0]);
        }
    }

    [Fact]
    public void MaintenanceReplyGoesToTheMaintenanceHandlerOnly()
    {
        using (LocalServer hServer = new LocalServer(FreePort(), Maintenance))
        {
            string strReply = null;
            string strMaintenance = null;
            InternetData.GetInstance().SetUnderMaintenanceEvent(delegate(string strJSON) { strMaintenance = strJSON; });

            InternetData.GetInstance().POST(hServer.Url + "/protocol/user/?type=login", new Dictionary<string, string>(), delegate(string strJSON) { strReply = strJSON; });
            FramesUntil(() => strMaintenance != null);

            Assert.Null(strReply);
            Assert.Equal("45", InternetData.GetInstance().GetJsonData<CUnderMainternaceResult>(strMaintenance).DATA.UNDER_PROGRESS);
        }
    }

    [Fact]
    public void ReplyThatDoesNotMapGivesNull()
    {
        using (LocalServer hServer = new LocalServer(FreePort(), "<html>Bad Gateway</html>"))
        {
            string strReply = null;

            InternetData.GetInstance().POST(hServer.Url + "/protocol.en?type=bird_list&show=parsed", null, delegate(string strJSON) { strReply = strJSON; });
            FramesUntil(() => strReply != null);

            Assert.Equal("<html>Bad Gateway</html>", strReply);
            Assert.Null(InternetData.GetInstance().GetJsonData<CLoginInfoResult>(strReply));
        }
    }

    [Fact]
    public void LoginSetsTheServerClockWhichRunsWithTheFrames()
    {
        Server.GetInstance().OnCompleteLogin("{\"RESULT\":\"SUCCESS\",\"DATA\":{\"MEMBER_DATA\":{\"mb_sid\":\"1\",\"auth_key\":\"k\",\"sever_time\":\"1500000000\"}}}");
        Assert.Equal(1500000000L, TimeManager.GetCurrentTimestamp());

        Player.Host.Frames(150);

        Assert.Equal(1500000002L, TimeManager.GetCurrentTimestamp());
        Assert.Equal(new DateTime(2017, 7, 14, 2, 40, 0, DateTimeKind.Utc), TimeManager.DateTimeFromUnixTimestamp(1500000000L));
    }

    [Fact]
    public void CipherRoundTripsWithAShortKey()
    {
        AES256Cipher aes = new AES256Cipher();

        string strCipher = aes.AES_encrypt("http://127.0.0.1/photo 한글.png", "AES_KEY_PLACEHOLDER");

        Assert.NotEqual("http://127.0.0.1/photo 한글.png", strCipher);
        Assert.Equal(0, Convert.FromBase64String(strCipher).Length % 16);
        Assert.Equal("http://127.0.0.1/photo 한글.png", aes.AES_decrypt(strCipher, "AES_KEY_PLACEHOLDER"));
    }

    static int FreePort()
    {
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
                    HttpListenerContext hContext = m_hListener.GetContext();
                    using (StreamReader hReader = new StreamReader(hContext.Request.InputStream))
                    {
                        string strBody = hReader.ReadToEnd();
                        lock (Bodies)
                        {
                            Paths.Add(hContext.Request.RawUrl);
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
