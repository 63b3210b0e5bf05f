// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>Rounds to the nearest integer; halves go to the even neighbour.</summary>
        public static int RoundToInt(float f)
        {
            return (int)System.Math.Round(f);
        }
    }
}
