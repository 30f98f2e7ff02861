/// <summary>
/// Bike sound ids, cast to int to index SoundControl.bikeSounds; EnumLength equals five.
/// </summary>
public enum BikeSounds
{
	BikeStart,

	BikeIdle,

	BikeMove,

	Brake,

	BikeLeave,

	EnumLength
}
