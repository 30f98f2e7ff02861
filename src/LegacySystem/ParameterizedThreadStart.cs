namespace LegacySystem
{
	//
	// Summary:
	//     Represents the method that executes on a thread.
	//
	// Parameters:
	//   target:
	//     An object that contains data for the thread procedure.
	public delegate void ParameterizedThreadStart(object target);
}
