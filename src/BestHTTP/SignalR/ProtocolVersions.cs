namespace BestHTTP.SignalR
{
    /// <summary>
    /// Currently supported SignalR protocol versions.
    /// </summary>
	public enum ProtocolVersions : byte
    {
		/// <summary>
		/// Byte-backed; Protocol_2_0 is 0 and Protocol_2_2 is 2, so reordering changes stored
		/// values.
		/// </summary>
		Protocol_2_0,

		Protocol_2_1,

		Protocol_2_2
    }
}
