/*
 * Treats a missing routine the same as a finished one.
 */
namespace Dalrovik.Platform.Coroutines
{
    public static class RoutineExtensions
    {
        public static bool IsNullOrDone(this IRoutine routine)
        {
            return routine == null || routine.Done;
        }
    }
}
