// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
namespace UnityEngine
{
    /// <summary>
    /// Clocks. time and realtimeSinceStartup are real seconds since the first use of Time; the
    /// host advances frameCount and deltaTime once a frame.
    /// </summary>
    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();

        public static float time
        {
            get { return (float)s_clock.Elapsed.TotalSeconds; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_clock.Elapsed.TotalSeconds; }
        }

        public static float deltaTime { get; set; }

        public static int frameCount { get; set; }
    }
}
