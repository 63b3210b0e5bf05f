/*
 * Internal selector among three deflate variants: Store, Fast and Slow.
 */
namespace BestHTTP.Decompression.Zlib
{
	enum DeflateFlavor
	{
		Store,
		Fast,
		Slow
	}
}
