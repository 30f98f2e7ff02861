/*
 * Internal enum of three deflate flavors: Store is 0, Fast is 1, Slow is 2.
 */
namespace BestHTTP.Decompression.Zlib
{
	internal enum DeflateFlavor
	{
		Store,
		Fast,
		Slow
	}
}
