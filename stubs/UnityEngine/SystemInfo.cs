// Stand-in for the Unity engine (UnityEngine): SystemInfo, the device the game runs on (this machine).
namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static string deviceModel
        {
            get { return System.Environment.MachineName; }
        }
    }
}
