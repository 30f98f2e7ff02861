/*
 * Internal enum naming three stream formats, with explicit consecutive values starting at 1950.
 */
namespace BestHTTP.Decompression.Zlib
{
	internal enum ZlibStreamFlavor
	{
		ZLIB    = 1950,
		DEFLATE = 1951,
		GZIP    = 1952,
	}
}
