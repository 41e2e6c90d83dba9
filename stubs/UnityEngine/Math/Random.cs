// Stand-in for the Unity engine (UnityEngine): Random, one generator seeded once per run.
namespace UnityEngine
{
    public sealed class Random
    {
        static readonly System.Random s_hRandom = new System.Random();

        // From min up to max.
        public static float Range(float min, float max)
        {
            lock (s_hRandom)
            {
                return min + (float)s_hRandom.NextDouble() * (max - min);
            }
        }

        // min included, max excluded; min when the range is empty.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            lock (s_hRandom)
            {
                return s_hRandom.Next(min, max);
            }
        }
    }
}
