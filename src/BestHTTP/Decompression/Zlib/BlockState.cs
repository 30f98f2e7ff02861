/*
 * Internal enum of four block states, NeedMore through FinishDone, numbered 0 to 3.
 */
namespace BestHTTP.Decompression.Zlib
{
	internal enum BlockState
	{
		NeedMore,     
		
		BlockDone,    
		
		FinishStarted,
		
		FinishDone    
	}
}
