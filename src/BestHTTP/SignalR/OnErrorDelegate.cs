/*
 * Callback signature that receives a SignalR connection and an error message string.
 */
namespace BestHTTP.SignalR
{
	public delegate void OnErrorDelegate(Connection connection, string error);
}
