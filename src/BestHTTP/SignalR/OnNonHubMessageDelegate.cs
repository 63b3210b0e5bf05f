/*
 * Callback signature that receives a connection and raw data not handled by a hub.
 */
namespace BestHTTP.SignalR
{
	public delegate void OnNonHubMessageDelegate(Connection connection, object data);
}
