// Stand-in for the Unity editor (the host): prepares the data folder, points the game at its server,
// holds the scene table, runs fixed-step frames and the typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Host
    {
        public const string BootScene = "Scene_Title";

        // Scene -> its start objects: "object path: Class", or "object path" for a plain scene object;
        // a leading '-' marks an object the scene held inactive; "object path @ X Y" one placed there.
        static readonly Dictionary<string, string[]> s_dicScenes = new Dictionary<string, string[]>
        {
            { BootScene, new[] {
                "SceneManager: SceneManager", "SceneManager: Command", "SceneManager: CrashReport", "Title: Title",
                "SceneManager/SoundObject/Sound_Music", "SceneManager/SoundObject/Sound_Effect",
                "SceneManager/BaseObject", "SceneManager/BaseObject4",
                "-SceneManager/UI_Main/Notice", "-SceneManager/UI_Main/DisconnectNotice", "-SceneManager/UI_Main/Popup_Exit" } },
            { "Scene_Loading_And", new[] { "Loading: Loading" } },
            { "Scene_Login_And", new[] { "Login: Login" } },
            { "Scene_Tutorial_And", new[] { "Tutorial: Tutorial" } },
            { "Scene_WaitRoom_And", new[] { "WaitRoom: WaitRoom",
                "Panel_Notice/Btn_NoticeConfirm", "Panel_Notice/Btn_NoticeCancel", "Panel_Notice/Btn_NoticeOk",
                "Panel_Notice/Btn_NoticeClose", "Panel_Notice/Label_NoticeMessage",
                "Window_EventList/List/Grid/Event_BirdRoad: cEventCategory", "Window_EventList/List/Grid/Event_BirdRoad/Btn: cEventCategoryInvoke",
                "Window_EventList/List/Grid/Event_Moon: cEventCategory", "Window_EventList/List/Grid/Event_Moon/Btn: cEventCategoryInvoke",
                "Window_EventList/List/Grid/Event_BurningTime: cEventCategory", "Window_EventList/List/Grid/Event_BurningTime/Btn: cEventCategoryInvoke",
                "Window_EventList/List/Grid/Event_GoldenTime: cEventCategory", "Window_EventList/List/Grid/Event_GoldenTime/Btn: cEventCategoryInvoke",
                "Window_EventList/List/Grid/Event_Link: cEventCategory", "Window_EventList/List/Grid/Event_Link/Btn: cEventCategoryInvoke" } },
            { "Scene_Ingame_And", new[] {
                "IngamePlay/Panel", "GameLayer: GameLayer",
                "Layer1Root: Layer1", "Layer2Root: Layer2", "Layer3Root: Layer3", "Layer5Root: Layer5",
                "MyCharacter: cCharacterController", "MyCharacter: cCharacterCollideController", "FastUpDown: cFastUpDown",
                "GameLayer/Camera/Anchor/Panel/GameLevel", "GameLayer/Camera/Anchor/Panel/FeverLevel",
                "Layer3Root/Camera/Anchor/Panel/Game3Level", "Layer3Root/Camera/Anchor/Panel/Game4Level",
                "Layer3Root/EffectNight", "Layer5Root/Panel", "Bird_House @ 293 193", "Ingame: Ingame" } },
            { "Scene_Result_And", new[] { "Result: Result" } },
        };

        // Inspector slots the scenes and prefabs filled: "Class.field = path", the path taken from
        // the object the class sits on (a leading '/' looks in the whole scene; empty: that object),
        // or "Class.field := value" for a value set there, or "Class.field = res:path" for an asset
        // from Resources; " @ path" at the end keeps a slot to the object at that path. They are
        // filled when the class is put on a scene or prefab object.
        static readonly string[] s_arrSlots =
        {
            "SceneManager.m_oUIMain = UI_Main",
            "SceneManager.m_oNotice = UI_Main/Notice",
            "SceneManager.m_oDisconnectNotice = UI_Main/DisconnectNotice",
            "SceneManager.m_UIPopupExit = UI_Main/Popup_Exit",
            "SceneManager.CommonBg = CommonBg",
            "cWingVanish.aniSprite = ",
            "cOptionMusicInvoke.checkbox = ",
            "cOptionEffectInvoke.checkbox = ",
            "cOptionPushInvoke.checkbox = ",
            "UISpriteAnimationEx.mLoopCount := 1",
            "cFeverEffect.aniSprite = ",
            "cResultScoreController.m_LabelObject = /ScoreLabel",
            "cUIScrollViewController.m_oListObject = res:Prefabs/Ui/List/ResultRank_FriendList @ ResultRank/List",
            "cUIScrollViewController.m_oListObject = res:Prefabs/Ui/List/Invite_FriendList @ Window_Invite/FriendList/List",
            "cEventCategory.m_eEventType := eEventType_BirdRoad @ Event_BirdRoad",
            "cEventCategory.m_eEventType := eEventType_FlyToTheMoon @ Event_Moon",
            "cEventCategory.m_eEventType := eEventType_BurningTime @ Event_BurningTime",
            "cEventCategory.m_eEventType := eEventType_GoldenTime @ Event_GoldenTime",
            "cEventCategory.m_eEventType := eEventType_Link @ Event_Link",
            "cEventNightInfo.m_iMapIndex := 1 @ Panel_Event_Night/Map2",
            "cEventNightInfo.m_iMapIndex := 2 @ Panel_Event_Night/Map3",
            "cUIScrollViewController.m_oList = ",
            "cUIScrollViewController.m_oInvoke = ",
            "cUIScrollViewController.m_iViewCount := 8",
            "cUIScrollViewController.m_iListSize := 100",
            "cSpawnEggLightInvoke.checkbox = ",
            "cSpawnEggMusicInvoke.checkbox = ",
        };

        static string s_strDataPath;
        static string s_strServerUrl;

        /// <summary>
        /// In the Unity editor, Application.dataPath is the project's Assets folder, but here it
        /// comes from the GAME_DATA_DIR environment variable. When that variable is unset or empty,
        /// the path is a new folder under the system temp path named game-data- plus the first 8
        /// hex digits of a fresh GUID, so each run gets its own empty data folder. The full path is
        /// worked out once and cached for the rest of the run.
        /// </summary>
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
            EngineLoop.PlaceholderComponentAdded = FillSlots;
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

        // Creates the scene's objects inactive, adds their classes, then activates them, so every
        // Awake sees the whole scene.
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
                string[] arrPlace = strEntry.Split('@');
                string[] arrParts = arrPlace[0].TrimStart('-').Split(':');
                GameObject hObject = GameObject.Find(arrParts[0].Trim());
                if (arrPlace.Length > 1)
                {
                    string[] arrXY = arrPlace[1].Trim().Split(' ');
                    hObject.transform.localPosition = new Vector3(float.Parse(arrXY[0]), float.Parse(arrXY[1]), 0f);
                }
                if (strEntry.StartsWith("-"))
                    hObject.SetActive(false);
                GameObject hRoot = hObject.transform.root.gameObject;
                if (!listRoots.Contains(hRoot))
                {
                    listRoots.Add(hRoot);
                    hRoot.SetActive(false);
                }
                if (arrParts.Length > 1 && hObject.GetComponent(arrParts[1].Trim()) == null)
                    Debug.LogWarning("Scene '" + strScene + "': no class " + arrParts[1].Trim() + " in this build");
            }
            foreach (GameObject hRoot in listRoots)
                hRoot.SetActive(true);
        }

        static void FillSlots(Component hComponent)
        {
            string strPrefix = hComponent.GetType().Name + ".";
            foreach (string strSlot in s_arrSlots)
            {
                if (!strSlot.StartsWith(strPrefix) || !InScope(hComponent.transform, strSlot))
                    continue;
                string[] arrParts = strSlot.Split(new[] { " @ " }, StringSplitOptions.None)[0].Substring(strPrefix.Length).Split('=');
                FieldInfo hField = hComponent.GetType().GetField(arrParts[0].TrimEnd(':', ' '), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                string strPath = arrParts[1].Trim();
                if (arrParts[0].TrimEnd().EndsWith(":"))
                {
                    // "Class.field := value": a value the inspector held.
                    hField.SetValue(hComponent, hField.FieldType.IsEnum ? Enum.Parse(hField.FieldType, strPath)
                        : System.Convert.ChangeType(strPath, hField.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    continue;
                }
                if (strPath.StartsWith("res:"))
                {
                    hField.SetValue(hComponent, Resources.Load(strPath.Substring(4)));
                    continue;
                }
                GameObject hTarget = strPath.StartsWith("/") ? GameObject.Find(strPath.Substring(1))
                    : hComponent.transform.Find(strPath).gameObject;
                if (hField.FieldType == typeof(GameObject))
                    hField.SetValue(hComponent, hTarget);
                else
                    hField.SetValue(hComponent, hTarget.GetComponent(hField.FieldType));
            }
        }

        // A slot ending in " @ path" is only for the object whose hierarchy path ends so.
        static bool InScope(Transform hTransform, string strSlot)
        {
            int iScope = strSlot.IndexOf(" @ ");
            if (iScope < 0)
                return true;
            string strPath = hTransform.name;
            for (Transform hParent = hTransform.parent; hParent != null; hParent = hParent.parent)
                strPath = hParent.name + "/" + strPath;
            return strPath.EndsWith(strSlot.Substring(iScope + 3).Trim());
        }

        /// <summary>
        /// Unity runs frames in real time, but here n frames run back to back. The loop stops early
        /// as soon as a quit has been requested.
        /// </summary>
        public static void Frames(int n)
        {
            for (int i = 0; i < n && !EngineLoop.QuitRequested; i++)
                EngineLoop.Frame();
        }

        public static void Reset()
        {
            HasQuit = false;
            EngineLoop.Reset();
            Input.NextFrame();
            ResetStatics();
        }

        // Pressing Play in the editor reloads the game's code: its static fields (singletons,
        // counters) start again from their initial values.
        static void ResetStatics()
        {
            // A Unity domain reload resets the statics of every script type, but this loop touches
            // only types in the global namespace. It skips types whose names contain '<' and open
            // generic types. It leaves const and readonly fields alone (the re-run type
            // initializer may assign the readonly ones again) and sets every other static field to
            // null or zero before the initializer runs.
            foreach (Type hType in typeof(Host).Assembly.GetTypes())
            {
                if (hType.Namespace != null || hType.Name.Contains("<") || hType.ContainsGenericParameters)
                    continue;
                foreach (FieldInfo hField in hType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!hField.IsLiteral && !hField.IsInitOnly && !hField.Name.Contains("<"))
                        hField.SetValue(null, hField.FieldType.IsValueType ? Activator.CreateInstance(hField.FieldType) : null);
                }
                if (hType.TypeInitializer != null)
                    RunInitializer(hType);
            }
        }

        // The runtime runs a type initializer once; its body is called again here, as a new Play
        // runs it.
        static void RunInitializer(Type hType)
        {
            DynamicMethod hCall = new DynamicMethod("Init" + hType.Name, null, Type.EmptyTypes, hType.Module, true);
            ILGenerator hIL = hCall.GetILGenerator();
            hIL.Emit(OpCodes.Call, hType.TypeInitializer);
            hIL.Emit(OpCodes.Ret);
            hCall.Invoke(null, null);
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

        internal static bool HasQuit;

        // Sends OnApplicationQuit and, once the requests in flight are answered (the logout it
        // sends), stops the game-server stand-in the host started.
        internal static void Quit()
        {
            HasQuit = true;
            EngineLoop.SendToAll("OnApplicationQuit", null);
            // Unity does not wait on web requests when quitting, but here the wait lasts until the
            // WWW requests in flight finish, for at most 300 sleeps of 10 ms (about 3 seconds).
            // The server is then stopped only if this host started it itself, that is, when
            // GAME_SERVER_URL was unset.
            for (int i = 0; i < 300 && WWW.s_iRunning > 0; i++)
                System.Threading.Thread.Sleep(10);
            Type hServer = Type.GetType("GameServer.ServerHost");
            if (hServer != null && s_strServerUrl != null && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")))
            {
                hServer.GetMethod("Stop").Invoke(null, null);
                s_strServerUrl = null;
                Console.WriteLine("[Host] the game server received: " + string.Join(", ", (List<string>)hServer.GetProperty("Requests").GetValue(null)));
            }
            EngineLoop.QuitRequested = true;
        }
    }
}
