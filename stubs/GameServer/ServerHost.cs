// Stand-in for the game's server: an HTTP listener on 127.0.0.1 that reads the forms Server.cs posts
// (/protocol/user/?type=..., /protocol/game/?type=..., /protocol.en?type=bird_list) and answers
// each type with the JSON its handler in Handlers computes from the in-memory state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    public static class ServerHost
    {
        static HttpListener m_hListener;
        static Thread m_hThread;
        static Handlers m_hHandlers;
        static string m_strUrl;

        /// <summary>
        /// The type= value of every request received, in order.
        /// </summary>
        public static List<string> Requests { get; } = new List<string>();

        /// <summary>
        /// While set (title, text, second line, progress in percent), every request is answered
        /// with the maintenance notice. GAME_SERVER_MAINTENANCE="title|text|line|percent" sets it
        /// at the first start.
        /// </summary>
        public static string[] Maintenance;

        /// <summary>
        /// The login events ("name|description|image url|link;..."), sent in playerinfo on a
        /// member's first login of each day. GAME_SERVER_LOGIN_EVENTS sets it at the first start.
        /// </summary>
        public static string LoginEvents;

        /// <summary>
        /// Starts the listener on a free port of 127.0.0.1 with an empty state and returns its base
        /// URL. While it runs, a second call returns the same URL; after Stop it comes back on the
        /// same URL with the state it had, as a restarted server keeps its data.
        /// </summary>
        public static string Start()
        {
            if (m_hListener != null)
            {
                return m_strUrl;
            }

            if (m_strUrl == null)
            {
                TcpListener hProbe = new TcpListener(IPAddress.Loopback, 0);
                hProbe.Start();
                int iPort = ((IPEndPoint)hProbe.LocalEndpoint).Port;
                hProbe.Stop();

                m_strUrl = "http://127.0.0.1:" + iPort;
                m_hHandlers = new Handlers();
                lock (Requests)
                {
                    Requests.Clear();
                }
                string strMaintenance = Environment.GetEnvironmentVariable("GAME_SERVER_MAINTENANCE");
                Maintenance = string.IsNullOrEmpty(strMaintenance) ? null : strMaintenance.Split('|');
                LoginEvents = Environment.GetEnvironmentVariable("GAME_SERVER_LOGIN_EVENTS");
            }
            m_hListener = new HttpListener();
            m_hListener.Prefixes.Add(m_strUrl + "/");
            m_hListener.Start();

            HttpListener hListener = m_hListener;
            m_hThread = new Thread(() => Serve(hListener));
            m_hThread.IsBackground = true;
            m_hThread.Start();
            return m_strUrl;
        }

        public static void Stop()
        {
            if (m_hListener == null)
            {
                return;
            }

            m_hListener.Close();
            m_hListener = null;
            m_hThread.Join();
        }

        /// <summary>
        /// Answers one request at a time, so the handlers never share the state between threads.
        /// </summary>
        static void Serve(HttpListener hListener)
        {
            while (hListener.IsListening)
            {
                HttpListenerContext hContext;
                try
                {
                    hContext = hListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                string strType = hContext.Request.QueryString["type"] ?? string.Empty;
                lock (Requests)
                {
                    Requests.Add(strType);
                }

                string strReply;
                try
                {
                    string[] arrMaintenance = Maintenance;
                    strReply = arrMaintenance != null ? UnderMaintenance(arrMaintenance) : m_hHandlers.Answer(strType, ReadForm(hContext.Request));
                }
                catch (Exception e)
                {
                    strReply = Handlers.Fail("SERVER_ERROR", e.Message);
                }

                byte[] arrBody = Encoding.UTF8.GetBytes(strReply);
                hContext.Response.ContentType = "application/json; charset=utf-8";
                hContext.Response.ContentLength64 = arrBody.Length;
                hContext.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
                hContext.Response.Close();
            }
        }

        /// <summary>
        /// The reply the client takes for maintenance: DATA with UNDER_PROGRESS; the text may
        /// hold "\\n" for a line break, as the client reads it.
        /// </summary>
        static string UnderMaintenance(string[] arrNotice)
        {
            return LitJson.JsonMapper.ToJson(Handlers.D("RESULT", "FAIL", "DATA", Handlers.D(
                "ERROR_CODE", "UNDER_MAINTENANCE", "ERROR_DESC", arrNotice[1], "UNDER_PROGRESS_TITLE", arrNotice[0],
                "UNDER_PROGRESS_TEXT", arrNotice[2], "UNDER_PROGRESS", arrNotice[3])));
        }

        /// <summary>
        /// Reads the posted fields, url-encoded or multipart, into one dictionary. A request
        /// without a body gives an empty one.
        /// </summary>
        static Dictionary<string, string> ReadForm(HttpListenerRequest hRequest)
        {
            Dictionary<string, string> dicForm = new Dictionary<string, string>();
            string strBody = new StreamReader(hRequest.InputStream, Encoding.UTF8).ReadToEnd();
            string strContentType = hRequest.ContentType ?? string.Empty;

            if (strContentType.StartsWith("multipart/form-data"))
            {
                string strBoundary = "--" + strContentType.Substring(strContentType.IndexOf("boundary=") + 9).Trim('"');
                foreach (string strPart in strBody.Split(strBoundary))
                {
                    int iHead = strPart.IndexOf("\r\n\r\n");
                    Match hName = Regex.Match(strPart, "name=\"([^\"]*)\"");
                    if (iHead >= 0 && hName.Success)
                    {
                        string strValue = strPart.Substring(iHead + 4);
                        dicForm[hName.Groups[1].Value] = strValue.EndsWith("\r\n") ? strValue.Substring(0, strValue.Length - 2) : strValue;
                    }
                }
            }
            else
            {
                foreach (string strPair in strBody.Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    int iEq = strPair.IndexOf('=');
                    string strKey = iEq < 0 ? strPair : strPair.Substring(0, iEq);
                    dicForm[WebUtility.UrlDecode(strKey)] = iEq < 0 ? string.Empty : WebUtility.UrlDecode(strPair.Substring(iEq + 1));
                }
            }

            return dicForm;
        }
    }
}
