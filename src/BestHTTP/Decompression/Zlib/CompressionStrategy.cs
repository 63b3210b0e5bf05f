/*
 * Compression strategy choices with explicit values: Default 0, Filtered 1 and HuffmanOnly 2.
 */
namespace BestHTTP.Decompression.Zlib
{
	public enum CompressionStrategy
	{
		Default = 0,
		Filtered = 1,
		HuffmanOnly = 2
	}
}
