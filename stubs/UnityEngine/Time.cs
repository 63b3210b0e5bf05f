// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
namespace UnityEngine
{
    /// <summary>
    /// Clocks. realtimeSinceStartup is real seconds since the first use of Time; time is the real
    /// time at which the current frame began: the host starts a frame by advancing frameCount
    /// (and setting deltaTime).
    /// </summary>
    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();
        private static int s_frameCount;
        private static float? s_frameStart;

        public static float time
        {
            get { return s_frameStart ?? realtimeSinceStartup; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_clock.Elapsed.TotalSeconds; }
        }

        public static float deltaTime { get; set; }

        public static int frameCount
        {
            get { return s_frameCount; }
            set
            {
                s_frameCount = value;
                s_frameStart = realtimeSinceStartup;
            }
        }
    }
}
