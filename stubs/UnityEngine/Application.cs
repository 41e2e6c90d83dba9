// Stand-in for the Unity engine (UnityEngine): Application. The platform is the Windows editor;
// the data folders are the one writable folder the Player prepares; scene loads go through the
// Player's scene table (EngineLoop.LoadScene).
using System;
using System.Globalization;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static LogCallback s_hLogCallback;
        static string s_strDataPath;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.WindowsEditor; }
        }

        // Set by the Player (Host.DataPath) before the first scene loads.
        public static string dataPath
        {
            get { return s_strDataPath ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
            set { s_strDataPath = value; }
        }

        public static string persistentDataPath
        {
            get { return dataPath; }
        }

        public static bool runInBackground { get; set; }

        public static int targetFrameRate { get; set; }

        // The machine's language, where the game has a use for it.
        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
        }

        public static int loadedLevel
        {
            get { return EngineLoop.LoadedLevelIndex; }
        }

        public static void LoadLevel(string name)
        {
            EngineLoop.RequestScene(name, null);
        }

        public static void LoadLevel(int index)
        {
            EngineLoop.RequestScene(EngineLoop.SceneName(index), null);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation hOperation = new AsyncOperation();
            EngineLoop.RequestScene(levelName, hOperation);
            return hOperation;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[OpenURL] " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[Quit]");
            EngineLoop.QuitRequested = true;
        }

        // Unity 4 keeps one handler; registering null removes it.
        public static void RegisterLogCallback(LogCallback handler)
        {
            s_hLogCallback = handler;
        }

        internal static void Emit(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Log)
                Console.WriteLine(condition);
            else
                Console.WriteLine(type + ": " + condition + (type == LogType.Exception ? "\n" + stackTrace : ""));
            LogCallback hCallback = s_hLogCallback;
            if (hCallback != null)
            {
                try
                {
                    hCallback(condition, stackTrace, type);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in log callback: " + e);
                }
            }
        }
    }
}
