namespace BestHTTP.SignalR
{
    /// <summary>
    /// API to modify a negotiation HTTP request.
    /// </summary>
    public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);
}
