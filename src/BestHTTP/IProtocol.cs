/*
 * Contract for a protocol handler that reports closure and processes pending events.
 */
namespace BestHTTP
{
	public interface IProtocol
	{
		bool IsClosed { get; }
		void HandleEvents();
	}
}
