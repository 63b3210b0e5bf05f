namespace BestHTTP.Extensions
{
    /// <summary>
    /// Note: Any classes that implement this interface have to add itself to the HeartbeatManager.
    /// </summary>
    public interface IHeartbeat
    {
        /// <summary>
        /// The argument is a TimeSpan, so fractions of a second arrive in ticks rather than being
        /// rounded.
        /// </summary>
        void OnHeartbeatUpdate(System.TimeSpan dif);
    }
}
