// Stand-in for the Unity engine (UnityEngine): Time, driven by the Player's frames (1/60 s each).
namespace UnityEngine
{
    /// <summary>
    /// Time moves only when Advance runs, by a fixed 1/60 s times timeScale, unlike Unity's
    /// measured frame time; smoothDeltaTime is not smoothed.
    /// </summary>
    public class Time
    {
        public const float FrameStep = 1f / 60f;

        static float s_fTimeScale = 1f;
        static double s_dTime;
        static double s_dRealTime;

        public static float time
        {
            get { return (float)s_dTime; }
        }

        public static float deltaTime { get; private set; }

        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_dRealTime; }
        }

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return s_fTimeScale; }
            set { s_fTimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = FrameStep * s_fTimeScale;
            s_dTime += deltaTime;
            s_dRealTime += 1.0 / 60.0;
        }

        internal static void Reset()
        {
            frameCount = 0;
            deltaTime = 0f;
            s_dTime = 0.0;
            s_fTimeScale = 1f;
        }
    }
}
