namespace BestHTTP.Decompression.Zlib
{
	/// <summary>
	/// See the description of the CompressionMode enumeration.
	/// </summary>
	public enum CompressionMode
	{
		/// <summary>
		/// Signifies that a ZlibCodec will be used for compression.
		/// </summary>
		Compress,

		/// <summary>
		/// Signifies that a ZlibCodec will be used for decompression.
		/// </summary>
		Decompress
	}
}
