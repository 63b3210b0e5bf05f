/*
 * Callback signature that receives the SignalR connection once it has connected.
 */
namespace BestHTTP.SignalR
{
	public delegate void OnConnectedDelegate(Connection connection);
}
