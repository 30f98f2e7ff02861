/// <summary>
/// Two music track ids: MenuBGM is 0 and BGM is 1.
/// </summary>
public enum Music
{
	MenuBGM,

	BGM
}
