// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        /// <summary>A value in [min, max): max is excluded, and min is returned when min equals max.</summary>
        public static int Range(int min, int max)
        {
            lock (s_random)
            {
                if (min == max)
                {
                    return min;
                }

                // Reversed bounds: the value lies in (max, min], still never max.
                return min < max ? s_random.Next(min, max) : s_random.Next(max + 1, min + 1);
            }
        }

        /// <summary>A value in [min, max]: both ends included.</summary>
        public static float Range(float min, float max)
        {
            double t;
            lock (s_random)
            {
                // Next() lies in [0, int.MaxValue - 1], so t lies in [0, 1].
                t = s_random.Next() / (double)(int.MaxValue - 1);
            }

            return (float)(min + (max - (double)min) * t);
        }
    }
}
