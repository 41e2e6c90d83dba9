// Stand-in for the Unity engine (UnityEngine): GUI, the immediate-mode overlay. There is no screen to
// draw on: Box and Label show nothing, Button is never pressed. GUIUtility keeps the copy buffer.
using System;

namespace UnityEngine
{
    public class GUI
    {
        public static int depth { get; set; }

        public static void Box(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }

    public class GUIUtility
    {
        static string s_strCopyBuffer = string.Empty;

        // The system copy buffer: there is no system here, so the copied text is kept and logged.
        public static string systemCopyBuffer
        {
            get { return s_strCopyBuffer; }
            set
            {
                s_strCopyBuffer = value;
                Console.WriteLine("[Clipboard] " + value);
            }
        }
    }
}
