/// <summary>
/// Ten achievement ids numbered 0 to 9; the trailing EnumLength equals 10, their count.
/// </summary>
public enum Achievements
{
	CollectStar1,

	CollectStar30,

	CollectStar60,

	StuntAny1,

	StuntAny25,

	StuntAny100,

	DieBarrel,

	DieFireLadder,

	DieChopper,

	DieFinish,

	EnumLength
}
