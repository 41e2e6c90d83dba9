// Stand-in for the Unity engine (UnityEngine): Screen, a fixed landscape phone screen of 1280 x 720 pixels.
namespace UnityEngine
{
    public sealed class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }
}
