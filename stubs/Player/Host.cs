// Stand-in for the Unity editor (the host): prepares the data folder, points the game at its server,
// holds the scene table, runs fixed-step frames and the typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Host
    {
        public const string BootScene = "Scene_Title";

        // Scene -> its start objects: "object path: Class", or "object path" for a plain scene
        // object, or "Class.field = object path" for an inspector slot the scene filled.
        static readonly Dictionary<string, string[]> s_dicScenes = new Dictionary<string, string[]>
        {
            { BootScene, new[] {
                "SceneManager: SceneManager", "SceneManager: Command", "Title: Title",
                "SceneManager/SoundObject/Sound_Music", "SceneManager/SoundObject/Sound_Effect",
                "SceneManager.m_oUIMain = SceneManager/UI_Main",
                "SceneManager.m_oNotice = SceneManager/UI_Main/Notice",
                "SceneManager.m_oDisconnectNotice = SceneManager/UI_Main/DisconnectNotice",
                "SceneManager.m_UIPopupExit = SceneManager/UI_Main/Popup_Exit",
                "SceneManager.CommonBg = SceneManager/CommonBg" } },
            { "Scene_Loading_And", new[] { "Loading: Loading" } },
            { "Scene_Login_And", new[] { "Login: Login" } },
            { "Scene_Tutorial_And", new[] { "Tutorial: Tutorial" } },
            { "Scene_WaitRoom_And", new[] { "WaitRoom: WaitRoom" } },
            { "Scene_Ingame_And", new[] {
                "Ingame: Ingame", "GameLayer: GameLayer",
                "Layer1Root: Layer1", "Layer2Root: Layer2", "Layer3Root: Layer3", "Layer4Root: Layer4", "Layer5Root: Layer5",
                "MyCharacter: cCharacterController", "FastUpDown: cFastUpDown" } },
            { "Scene_Result_And", new[] { "Result: Result" } },
        };

        static string s_strDataPath;
        static string s_strServerUrl;

        public static string DataPath
        {
            get
            {
                if (s_strDataPath == null)
                {
                    string strPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    if (string.IsNullOrEmpty(strPath))
                        strPath = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                    s_strDataPath = Path.GetFullPath(strPath);
                }
                return s_strDataPath;
            }
        }

        public static void Boot()
        {
            // The editor's Assets folder held the sub-folder XmlDatabase.GetOptionXmlDataPath writes into.
            Directory.CreateDirectory(Path.Combine(DataPath, "TenBirdInfo"));
            Application.dataPath = DataPath;
            StartServer();
            EngineLoop.SceneBuilder = BuildScene;
            EngineLoop.SceneNames = new List<string>(s_dicScenes.Keys).ToArray();
            EngineLoop.LoadScene(BootScene);
        }

        static void StartServer()
        {
            if (s_strServerUrl == null)
            {
                s_strServerUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
                if (string.IsNullOrEmpty(s_strServerUrl))
                {
                    Type hServer = Type.GetType("GameServer.ServerHost");
                    if (hServer == null)
                        Console.WriteLine("[Host] no game-server stand-in in this build");
                    else
                        s_strServerUrl = (string)hServer.GetMethod("Start").Invoke(null, null);
                }
            }
            if (string.IsNullOrEmpty(s_strServerUrl))
                return;
            Type hServerClass = Type.GetType("Server");
            object hInstance = hServerClass == null ? null : hServerClass.GetMethod("GetInstance").Invoke(null, null);
            FieldInfo hField = hInstance == null ? null : hServerClass.GetField("m_strServerPath");
            if (hField != null)
                hField.SetValue(hInstance, Convert(s_strServerUrl, hField.FieldType));
            Console.WriteLine("[Host] game server " + s_strServerUrl);
        }

        // A string into the field's type (string, or a type with an implicit conversion from string).
        static object Convert(string strValue, Type hType)
        {
            if (hType == typeof(string))
                return strValue;
            foreach (MethodInfo hMethod in hType.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (hMethod.Name == "op_Implicit" && hMethod.ReturnType == hType && hMethod.GetParameters()[0].ParameterType == typeof(string))
                    return hMethod.Invoke(null, new object[] { strValue });
            }
            return null;
        }

        // Creates the scene's objects inactive, adds their classes, fills the inspector slots,
        // then activates them, so every Awake sees the whole scene.
        static void BuildScene(string strScene)
        {
            string[] arrEntries;
            if (!s_dicScenes.TryGetValue(strScene, out arrEntries))
            {
                Debug.LogError("Scene '" + strScene + "' is not in the host's scene table");
                return;
            }
            List<GameObject> listRoots = new List<GameObject>();
            foreach (string strEntry in arrEntries)
            {
                int iAssign = strEntry.IndexOf('=');
                string strPath = (iAssign >= 0 ? strEntry.Substring(iAssign + 1) : strEntry.Split(':')[0]).Trim();
                GameObject hObject = GameObject.Find(strPath);
                GameObject hRoot = hObject.transform.root.gameObject;
                if (!listRoots.Contains(hRoot))
                {
                    listRoots.Add(hRoot);
                    hRoot.SetActive(false);
                }
                if (iAssign >= 0)
                {
                    string[] arrSlot = strEntry.Substring(0, iAssign).Trim().Split('.');
                    Component hOwner = GameObject.Find(arrSlot[0]).GetComponent(arrSlot[0]);
                    FieldInfo hField = hOwner == null ? null : hOwner.GetType().GetField(arrSlot[1]);
                    if (hField != null)
                        hField.SetValue(hOwner, hObject);
                }
                else if (strEntry.Contains(":"))
                {
                    string strClass = strEntry.Split(':')[1].Trim();
                    if (hObject.GetComponent(strClass) == null)
                        Debug.LogWarning("Scene '" + strScene + "': no class " + strClass + " in this build");
                }
            }
            foreach (GameObject hRoot in listRoots)
                hRoot.SetActive(true);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n && !EngineLoop.QuitRequested; i++)
                EngineLoop.Frame();
        }

        public static void Reset()
        {
            EngineLoop.Reset();
            Input.NextFrame();
        }

        // Runs one typed command; returns what it printed (the game's log included).
        public static string Command(string line)
        {
            TextWriter hOut = Console.Out;
            StringWriter hCapture = new StringWriter();
            Console.SetOut(new TeeWriter(hOut, hCapture));
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            finally
            {
                Console.Out.Flush();
                Console.SetOut(hOut);
            }
            return hCapture.ToString();
        }

        sealed class TeeWriter : TextWriter
        {
            readonly TextWriter m_hFirst, m_hSecond;

            public TeeWriter(TextWriter hFirst, TextWriter hSecond)
            {
                m_hFirst = hFirst;
                m_hSecond = hSecond;
            }

            public override Encoding Encoding
            {
                get { return m_hFirst.Encoding; }
            }

            public override void Write(char value)
            {
                m_hFirst.Write(value);
                m_hSecond.Write(value);
            }

            public override void Write(string value)
            {
                m_hFirst.Write(value);
                m_hSecond.Write(value);
            }

            public override void Flush()
            {
                m_hFirst.Flush();
            }
        }

        internal static void Quit()
        {
            EngineLoop.SendToAll("OnApplicationQuit", null);
            Type hServer = Type.GetType("GameServer.ServerHost");
            if (hServer != null && s_strServerUrl != null && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")))
            {
                hServer.GetMethod("Stop").Invoke(null, null);
                s_strServerUrl = null;
            }
            EngineLoop.QuitRequested = true;
        }
    }
}
