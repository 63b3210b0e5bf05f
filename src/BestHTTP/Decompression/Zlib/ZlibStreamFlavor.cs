/*
 * Selects zlib, raw deflate or gzip framing around compressed data.
 */
namespace BestHTTP.Decompression.Zlib
{
	enum ZlibStreamFlavor
	{
		ZLIB = 1950,
		DEFLATE = 1951,
		GZIP = 1952
	}
}
