using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Will be called when the server sent a result value for a called method.
    /// </summary>
    /// <param name="hub">Hub which sands this result</param>
    /// <param name="originalMessage">The original client message associted with this server message</param>
    /// <param name="result">Contains the returned values</param>
	public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);
}
