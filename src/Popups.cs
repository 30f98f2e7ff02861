/// <summary>
/// Popup ids; Christ, Superman and Sidekick must stay consecutive, because stunts use Christ plus
/// stuntNum minus 1.
/// </summary>
public enum Popups
{
	BackFlip,

	FrontFlip,

	Christ,

	Superman,

	Sidekick,

	PerfectLand,
	
	BonusStop,

	EnumLength
}
