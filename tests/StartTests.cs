/*
 * Checks start-up from scripted runs: the main menu items sliding in from off screen with menu
 * music, and the studio logo hidden only on the portal host. It also checks CameraFollow2D, driven
 * directly by engine frames.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsTheMainMenuWithItsItemsSlidingToTheirLayoutAndMenuMusic()
	{
		string[] screens = Game.Run( "wait 1" );
		// At screens[0] MoreGames still sits at x -800; one second later every item is at its
		// layout.
		Assert.Contains( "MoreGames (-800, -120)", screens[0] );
		Assert.Contains( "panels: MainMenu (Play (0, 120), Instructions (0, 40), Settings (0, -40), MoreGames (0, -120); user -)", screens[1] );
		Assert.Contains( "sounds: MenuBGM", screens[1] );
		Assert.DoesNotContain( "exception", string.Join( "", screens ) );
	}

	[Theory]
	[InlineData( "https://www.y8.com/games/x", "logo: hidden" )]
	[InlineData( "https://www.other.example/games/x", "logo: shown" )]
	public void TheStudioLogoHidesOnAPortalSiteOnly( string url, string logo )
	{
		// The URL is the page the game runs on; only the portal host in the first row hides the
		// logo.
		Assert.Contains( logo, Game.Screens( Game.RunIn( Game.NewSaveFolder(), url, "wait 0.1" ) )[1] );
	}

	[Fact]
	public void CameraFollow2DKeepsItsCameraOnTheTargetsXAndYAndItsOwnZ()
	{
		GameObject goTarget = new GameObject( "Target" );
		GameObject goCamera = new GameObject( "Camera" );
		goCamera.transform.position = new Vector3( 0, 0, -10 );
		goCamera.AddComponent<CameraFollow2D>().target = goTarget.transform;

		// A target z of 5 and a target z of 0 both leave the camera at -10, so only x and y follow
		// the target.
		foreach( Vector3 v3Target in new Vector3[] { new Vector3( 3, 4, 5 ), new Vector3( -7, 2, 0 ) } )
		{
			goTarget.transform.position = v3Target;
			Engine.Frame( 1f / 60 );
			Assert.Equal( ( v3Target.x, v3Target.y, -10f ), ( goCamera.transform.position.x, goCamera.transform.position.y, goCamera.transform.position.z ) );
		}
	}
}
