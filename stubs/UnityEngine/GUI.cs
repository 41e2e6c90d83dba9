// Stand-in for the Unity engine (UnityEngine): GUI, the immediate-mode overlay. There is no screen to
// draw on: Box and Label show nothing, Button is never pressed.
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
}
