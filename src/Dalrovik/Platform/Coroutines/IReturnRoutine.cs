namespace Dalrovik.Platform.Coroutines
{
	/// <summary>
	/// A routine that hands back a value of type T when it completes.
	/// </summary>
	public interface IReturnRoutine<T> : IRoutine, IReturn<T>
	{
	}
}
