namespace BestHTTP.Decompression.Zlib
{
	/// <summary>
	/// Describes how to optimize the compression buffer available to DeflateStream and GZipStream.
	/// </summary>
	public enum CompressionStrategy
	{
		/// <summary>
		/// The default strategy should be used when the data is created by a "normal" process (like text files), without any special characteristics.
		/// </summary>
		Default,

		/// <summary>
		/// Strategy tuned for filtered data.
		/// </summary>
		Filtered,

		/// <summary>
		/// Uses Huffman coding only.
		/// </summary>
		HuffmanOnly,
	}
}
