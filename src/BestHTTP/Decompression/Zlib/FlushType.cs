namespace BestHTTP.Decompression.Zlib
{
	/// <summary>
	/// Flushtype specifies whether a CompressAsync should be flushed, that is:
	/// all pending output should be written to the output buffer for the upper stream to take on.
	/// </summary>
    public enum FlushType
	{
		/// <summary>
		/// The values 0 to 4 match zlib's no, partial, sync, full and finish flush codes, in that
		/// order. They must stay numerically equal, because callers pass them straight through as
		/// zlib flush levels. None flushes nothing, so output may stay buffered until more input or
		/// a later flush arrives.
		/// </summary>
		None          = 0,
		
		/// <summary>
		/// zlib docs: Partial Flush: all pending output is flushed to the output buffer, but the output is not
		/// aligned to a byte boundary.  All of the CompressAsync data so far will be available to a decompressor,
		/// as for Z_SYNC_FLUSH.  This completes the current deflate block and follows it with an empty fixed codes
		/// block that is 10 bits long.  This assures that enough bytes are output in order for the decompressor to
		/// finish the block before the empty fixed codes block.<para/>
		///
		/// If CompressAsync is flushing for decompression in chunks, designed to be decompressed immediately as it
		/// arrives (eg by Flash) then use this type.
		/// </summary>
		Partial       = 1,

		/// <summary>
		/// zlib docs:  Synchronous Flush: all pending output is flushed to the output buffer and the output is
		/// aligned on a byte boundary, so that the decompressor can get all input data available so far.
		/// Flushing may degrade compression for some compression algorithms and so it should be used only
		/// when necessary.  This completes the current deflate block and follows it with an empty stored block
		/// that is three bits plus filler bits to the next byte, followed by four bytes (00 00 ff ff).
		/// </summary>
		Sync          = 2,

		
		/// <summary>
		/// zlib docs:  Full Flush: all output is flushed as with Z_SYNC_FLUSH, and the CompressAsync state is
		/// reset so that decompression can restart from this point if previous CompressAsync data has been damaged
		/// or if random access is desired.  Using Z_FULL_FLUSH too often can seriously degrade the compression.<para/>
		/// 
		/// This completes the current deflate block and follows it with an empty stored block that is three bits
		/// plus filler bits to the next byte, followed by four bytes (00 00 ff ff).
		/// </summary>
		Full          = 3,

		
		/// <summary>
		/// Signals the end of the CompressAsync/decompression process.
		/// </summary>
		Finish        = 4,
	}
}
