namespace LegacySystem
{
	//
	// Summary:
	//     Represents the method that executes on a thread.
	public delegate void ThreadStart();
}
