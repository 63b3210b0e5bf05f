/*
 * Callback signature that receives the SignalR connection that has closed.
 */
namespace BestHTTP.SignalR
{
	public delegate void OnClosedDelegate(Connection connection);
}
