/// <summary>
/// Five menu sound ids numbered 0 to 4; the trailing EnumLength equals five, their count.
/// </summary>
public enum MenuSounds
{
	WallBreak,

    Tap,

    Buy,

    Select,

    NoMoney,

	EnumLength
}
