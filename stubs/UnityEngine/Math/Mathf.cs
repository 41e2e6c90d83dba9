// Stand-in for the Unity engine (UnityEngine): Mathf, float maths.
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        // Unity rounds halves to even, as Math.Round does.
        public static float Round(float f) { return (float)Math.Round(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

        public static float Clamp01(float value)
        {
            if (value < 0f) return 0f;
            if (value > 1f) return 1f;
            return value;
        }
    }
}
