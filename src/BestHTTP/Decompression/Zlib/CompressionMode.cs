namespace BestHTTP.Decompression.Zlib
{
	/// <summary>
	/// Indicates whether the <see cref="DeflateStream"/> or <see cref="GZipStream"/> will compress or decompress.
	/// </summary>
	/// 
	public enum CompressionMode
	{
		/// <summary>
		/// Used to specify that the stream should compress the data.
		/// </summary>
		Compress, 
		
		/// <summary>
		/// Used to specify that the stream should decompress the data.
		/// </summary>
		Decompress
	}
}
