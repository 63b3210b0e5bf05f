namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Signature for the method call event.
    /// </summary>
    /// <param name="hub">The Hub instance to which belongs the method</param>
    /// <param name="method">The name of the method on the server</param>
    /// <param name="args">Arguments to method</param>
    public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);
}
