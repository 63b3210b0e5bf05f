namespace BestHTTP.ServerSentEvents
{
    /// <summary>
    /// Will be called when the State of EventSource changes.
    /// </summary>
    public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);
}
