/// <summary>
/// Eleven internal menu states numbered 0 to 10, with EnumLength 11 as their count.
/// </summary>
internal enum MenuState
{
	MainMenu,

    Instructions,

    PlayerSelection,

    LevelSelection,

    Pause,

    LevelFail,

    LevelComplete,

    GameComplete,

    InGame,

    Settings,
	
	ExitMenu,

	EnumLength
}
