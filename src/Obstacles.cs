/// <summary>
/// Sixteen obstacle and ramp kinds numbered 0 to 15; the trailing EnumLength equals 16.
/// </summary>
public enum Obstacles
{
	EmptyCollider,

	Car,

	FireRing,

	Truck,

	TrailerTruck,

	Helicopter,

	Chopper,

	MidRamp,

	Star,

	Fire,

	BrickWallSet,

	MidRamp_Straight,

	RampRing,

	NormalRampL_Start,

	NormalRampL_End,

	NormalRampS_Start,
	
	EnumLength
}
