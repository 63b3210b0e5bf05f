namespace BestHTTP.Logger
{
    /// <summary>
    /// Loglevels of the plugin. It's ordered here so we can check for IsDiagnostic!
    /// </summary>
    public enum Loglevels
    {
        /// <summary>
        /// Values run from 0 (All) to 5 (None); inserting a member shifts any comparison that
        /// relies on this order.
        /// </summary>
        All,
        Information,
        Warning,
        Error,
        Exception,
        None
    }
}
