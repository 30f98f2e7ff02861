/// <summary>
/// Indexes into SoundControl.otherSounds, as the bike controller casts them; EnumLength equals
/// five.
/// </summary>
public enum OtherSounds
{
    Popup,

    Crash,

	Cheer,

	StarCollect,

	Bones,
	
	EnumLength
}
