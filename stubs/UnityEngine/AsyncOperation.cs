// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
namespace UnityEngine
{
    /// <summary>
    /// A background operation. Nothing here runs one: whoever makes it marks it done.
    /// </summary>
    public class AsyncOperation
    {
        public bool isDone { get; set; }
    }
}
