// The example's scene: the objects, tags, prefabs and inspector values that the engine would load
// for the game's scripts, built in code. Art is left out: every object is a blank box.
using System;
using UnityEngine;
using UnityEngine.UI;

class Scene
{
	/// <summary>
	/// tUI is the parent of every panel. Show lists the active children of tObstacleHolder and
	/// reads tFireworks to report fireworks.
	/// </summary>
	public Transform tUI, tObstacleHolder, tFireworks;
	public TouchZone touchZone;
	public LevelLoader levelLoader;
	public CakeFactory cakeFactory;
	public PlayerPrefsData playerPrefsData;
	public SoundControl soundControl;
	public SmoothFollow smoothFollow;
	public GameObject goLogo;

	public Scene()
	{
		// CakeFactory, LevelLoader and the other scripts find these three components through the
		// "Cake" tag.
		GameObject goCake = Make( "Cake", null, Vector3.zero, "Cake" );
		cakeFactory = goCake.AddComponent<CakeFactory>();
		playerPrefsData = goCake.AddComponent<PlayerPrefsData>();
		LevelData levelData = goCake.AddComponent<LevelData>();

		// The "GameController" tag lets LevelLoader find TouchZone, and it lets Program.Button
		// find its public methods as buttons.
		GameObject goController = Make( "GameController", null, Vector3.zero, "GameController" );
		touchZone = goController.AddComponent<TouchZone>();
		levelLoader = goController.AddComponent<LevelLoader>();
		goController.AddComponent<IDNetScript>();

		// BuildUI must follow the AddComponent calls above, because it fills fields of touchZone,
		// levelLoader and cakeFactory.
		BuildSound();
		BuildUI();

		// The "MainCamera" tag is what CameraTarget.SetInitialCamera looks up before it hands
		// SmoothFollow its target.
		smoothFollow = Make( "Main Camera", null, new Vector3( 0, 5, -10 ), "MainCamera" ).AddComponent<SmoothFollow>();
		// CameraLust.Start finds "FinishPoint" by name, so that object keeps exactly this name.
		Make( "CameraLust", null, Vector3.zero ).AddComponent<CameraLust>();
		tObstacleHolder = Make( "ObstacleHolder", null, Vector3.zero ).transform;
		Box( Make( "Ground", null, new Vector3( 0, -5, 0 ), "Ground" ), new Vector3( 2000, 10, 20 ), false );
		// The Y8Logo sits on the parent, so it keeps updating while it switches the child logo on
		// or off; Show reads the child's activeInHierarchy.
		goLogo = Make( "StudioLogo", Make( "Logo", null, Vector3.zero ).transform, Vector3.zero );
		goLogo.transform.parent.gameObject.AddComponent<Y8Logo>().goLogo = goLogo;

		// The finish area reaches 40 past the line; the bonus zone and the finish barrel stand in it.
		Transform tFinishPoint = Make( "FinishPoint", null, new Vector3( 60, 0, 0 ) ).transform;
		// FireworksStarter switches on every child here while CakeFactory.GetFinishStatus is true,
		// and StopFireworks switches them off.
		tFireworks = Make( "FireworksParent", tFinishPoint, Vector3.zero ).transform;
		tFireworks.gameObject.AddComponent<FireworksStarter>();
		// Both fireworks start off, so "fireworks: on" prints only after the finish.
		Make( "Firework1", tFireworks, new Vector3( 0, 10, 0 ) ).SetActive( false );
		Make( "Firework2", tFireworks, new Vector3( 10, 12, 0 ) ).SetActive( false );
		// Entering the "Finish" trigger sets CakeFactory.bFinishReached through RiderEventTrigger.
		Box( Make( "FinishArea", tFinishPoint, new Vector3( 20, 10, 0 ), "Finish" ), new Vector3( 40, 20, 10 ), true );
		// Entering the "Bonus" trigger sets CakeFactory.bBonus.
		Box( Make( "BonusZone", tFinishPoint, new Vector3( 12, 2, 0 ), "Bonus" ), new Vector3( 4, 4, 10 ), true );
		// A "FinishBarrel" hit sets RiderEventTrigger.bFinishBarrel and
		// Motorcycle_Controller.crash.
		levelData.finishBarrel = Box( Make( "FinishBarrel", tFinishPoint, new Vector3( 38, 1, 0 ), "FinishBarrel" ), new Vector3( 1, 2, 2 ), true ).gameObject;

		levelData.player = new GameObject[] { BuildBike() };
		// The same ramp prefab serves as both the normal start ramp and the normal end ramp.
		levelData.rampNormalStart = levelData.rampNormalEnd = BuildRamp();
		// Touching PerfectLand shows the PerfectLand popup and adds 100 to the score.
		levelData.perfectCollider = Prefab( Box( Make( "PerfectLand", null, Vector3.zero, "PerfectLand" ), Vector3.one, true ).gameObject );
		levelData.iBikeSpeed = new int[] { 60 };

		// One prefab for each of the 16 obstacle types; the pools and level lengths fit LevelData's
		// tables.
		levelData.obstacles = new GameObject[( int )Obstacles.EnumLength];
		for( int i = 0; i < levelData.obstacles.Length; i++ )
		{
			// Only the Star type is a 1-unit trigger tagged "Star", which RiderEventTrigger hides
			// and counts. Every other type is a solid 2-unit box.
			bool bStar = i == ( int )Obstacles.Star;
			GameObject goObstacle = Make( ( ( Obstacles )i ).ToString(), null, Vector3.zero, bStar ? "Star" : "Untagged" );
			Box( goObstacle, bStar ? Vector3.one : new Vector3( 2, 2, 2 ), bStar );
			// The MidRamp prefab gets a MidRampPart child.
			if( i == ( int )Obstacles.MidRamp ) Make( "MidRampPart", goObstacle.transform, Vector3.zero );
			// Each prefab is stored at its enum index, so levelData.obstacles[(int)Obstacles.Star]
			// holds the star.
			levelData.obstacles[i] = Prefab( goObstacle );
		}
		// iObstaclesCount has 16 entries, one per obstacle type. iObstaclesPerLevel has 20
		// entries, as many as PlayerPrefsData.iLevelStars.
		levelData.iObstaclesCount = new int[] { 4, 13, 3, 4, 2, 14, 10, 2, 3, 4, 36, 4, 2, 1, 1, 1 };
		levelData.iObstaclesPerLevel = new int[] { 10, 16, 17, 11, 7, 7, 9, 7, 10, 43, 10, 23, 40, 12, 8, 12, 21, 25, 39, 30 };
	}

	void BuildSound()
	{
		// CakeFactory and RiderEventTrigger look up SoundControl through the "Sound" tag.
		GameObject goSound = Make( "Sound", null, Vector3.zero, "Sound" );
		soundControl = goSound.AddComponent<SoundControl>();
		// There is one source per BikeSounds value, named after its enum member, so SoundControl's
		// int indexes and Show's names line up.
		soundControl.bikeSounds = new AudioSource[( int )BikeSounds.EnumLength];
		for( int i = 0; i < soundControl.bikeSounds.Length; i++ )
		{
			BikeSounds sound = ( BikeSounds )i;
			// Idle, move and brake loop until stopped; every other bike sound plays once.
			soundControl.bikeSounds[i] = Source( goSound, sound.ToString(), sound == BikeSounds.BikeIdle || sound == BikeSounds.BikeMove || sound == BikeSounds.Brake );
		}
		soundControl.otherSounds = new AudioSource[( int )OtherSounds.EnumLength];
		for( int i = 0; i < soundControl.otherSounds.Length; i++ )
		{
			soundControl.otherSounds[i] = Source( goSound, ( ( OtherSounds )i ).ToString(), false );
		}
		// Both music tracks loop; SoundControl stops one whenever it starts the other.
		soundControl.menuBGM = Source( goSound, "MenuBGM", true );
		soundControl.gameBGM = Source( goSound, "GameBGM", true );
	}

	/// <summary>
	/// Each sound gets its own child object, whose name is what Show prints for it.
	/// </summary>
	static AudioSource Source( GameObject goSound, string name, bool loop )
	{
		AudioSource audioSource = Make( name, goSound.transform, Vector3.zero ).AddComponent<AudioSource>();
		audioSource.loop = loop;
		return audioSource;
	}

	void BuildUI()
	{
		tUI = Make( "UI", null, Vector3.zero ).transform;
		// Only the main menu starts active; every other panel waits to be switched on.
		touchZone.mainMenu = Panel( "MainMenu", true );
		touchZone.playMenu = Panel( "PlayMenu", false );
		touchZone.playerSelectionMenu = Panel( "PlayerSelection", false );
		touchZone.levelSelectMenu = Panel( "LevelSelect", false );
		touchZone.instructionsMenu = Panel( "Instructions", false );
		touchZone.settingsMenu = Panel( "Settings", false );
		touchZone.inGame = Panel( "InGame", false );
		touchZone.pauseMenu = Panel( "Pause", false );
		touchZone.levelFailMenu = Panel( "LevelFail", false );
		touchZone.levelCompleteMenu = Panel( "LevelComplete", false );
		touchZone.gameCompleteMenu = Panel( "GameComplete", false );

		// The menu items slide in from the left to their layout positions.
		string[] sItems = { "Play", "Instructions", "Settings", "MoreGames" };
		// menuObjectsTween keeps the order of sItems, which is the order Details prints.
		touchZone.menuObjectsTween = new GameObject[sItems.Length];
		for( int i = 0; i < sItems.Length; i++ )
		{
			// Items stack 80 apart from y 120 down, and each tween starts 800 to the left at the
			// same height. For example, i = 2 gives Settings at (0, -40), sliding from (-800,
			// -40).
			GameObject goItem = Make( sItems[i], touchZone.mainMenu, new Vector3( 0, 120 - 80 * i, 0 ) );
			TweenPosition tween = goItem.AddComponent<TweenPosition>();
			tween.from = new Vector3( -800, 120 - 80 * i, 0 );
			// The tween stays off until it is enabled, so the items begin at their layout
			// positions.
			tween.enabled = false;
			touchZone.menuObjectsTween[i] = goItem;
		}
		touchZone.isLoggedIn = Make( "SignedIn", touchZone.mainMenu, Vector3.zero );
		touchZone.isLoggedOut = Make( "SignedOut", touchZone.mainMenu, Vector3.zero );
		touchZone.username = Make( "Username", touchZone.mainMenu, Vector3.zero ).AddComponent<UILabel>();

		touchZone.instructionsHome = Make( "HomeButton", touchZone.instructionsMenu, Vector3.zero );
		touchZone.instructionsPlay = Make( "PlayButton", touchZone.instructionsMenu, Vector3.zero );
		// Page2 starts hidden, so Page1 shows first, to match LevelLoader's page index starting at
		// 0.
		levelLoader.levelPages = new GameObject[] { Make( "Page1", touchZone.levelSelectMenu, Vector3.zero ), Make( "Page2", touchZone.levelSelectMenu, Vector3.zero ) };
		levelLoader.levelPages[1].SetActive( false );

		touchZone.crashed = Make( "Crashed", touchZone.inGame, Vector3.zero );
		touchZone.crashed.SetActive( false );
		// Details reads these three Text components for the in-game line.
		cakeFactory.currentLevelDisplay = Make( "Level", touchZone.inGame, Vector3.zero ).AddComponent<Text>();
		cakeFactory.currentScoreDisplay = Make( "Score", touchZone.inGame, Vector3.zero ).AddComponent<Text>();
		cakeFactory.currentMoneyDisplay = Make( "Money", touchZone.inGame, Vector3.zero ).AddComponent<Text>();
		Transform tPopups = Make( "Popups", touchZone.inGame, Vector3.zero ).transform;
		// The popups are indexed by the Popups enum, as CakeFactory.ActivatePopup expects, and all
		// start hidden.
		cakeFactory.popups = new GameObject[( int )Popups.EnumLength];
		for( int i = 0; i < cakeFactory.popups.Length; i++ )
		{
			cakeFactory.popups[i] = Make( ( ( Popups )i ).ToString(), tPopups, Vector3.zero );
			cakeFactory.popups[i].SetActive( false );
		}
	}

	Transform Panel( string name, bool active )
	{
		GameObject goPanel = Make( name, tUI, Vector3.zero );
		goPanel.SetActive( active );
		return goPanel.transform;
	}

	// The body carries the wheels, forks, light, exhaust, rider and camera target; the barrel waits
	// high above the bike.
	static GameObject BuildBike()
	{
		// Scene.Bike finds the bike by the "MonsterTruck" tag; it starts 80 to the left of the
		// origin.
		GameObject goBike = Make( "Bike", null, new Vector3( -80, 2, 0 ), "MonsterTruck" );
		Motorcycle_Controller bike = goBike.AddComponent<Motorcycle_Controller>();
		GameObject goBody = Make( "Body", goBike.transform, Vector3.zero );
		// Part copies this layer to every fork and wheel.
		goBody.layer = LayerMask.NameToLayer( "Motorcycle" );
		// This body Rigidbody is what Show reports and what Place moves.
		bike.body = goBody.AddComponent<Rigidbody>();
		Box( goBody, new Vector3( 3, 1, 1 ), false );
		goBody.AddComponent<RiderEventTrigger>();
		// ExplodeBike pushes only the Rigidbodies under the body. The barrel hangs from the bike
		// root, so it is not thrown.
		goBody.AddComponent<BreakBike>();
		Make( "CameraTarget", goBody.transform, new Vector3( 0, 1, 0 ) ).AddComponent<CameraTarget>();

		// Forks and wheels each get a Rigidbody, but only the wheels get a collider.
		bike.frontFork = Part( goBody, "FrontFork", new Vector3( 1.2f, -0.8f, 0 ), false );
		bike.rearFork = Part( goBody, "RearFork", new Vector3( -1.2f, -0.8f, 0 ), false );
		bike.frontWheel = Part( goBody, "FrontWheel", new Vector3( 1.2f, -1.5f, 0 ), true );
		bike.rearWheel = Part( goBody, "RearWheel", new Vector3( -1.2f, -1.5f, 0 ), true );
		bike.tailLight = Make( "TailLight", goBody.transform, new Vector3( -1.5f, 0.3f, 0 ) );
		// Show prints "tail light on" while this Halo is enabled.
		bike.tailLight.AddComponent<Halo>();
		bike.exhaust = Make( "Exhaust", goBody.transform, new Vector3( -1.2f, -0.3f, 0 ) );
		bike.riderAnimation = Make( "Rider", goBody.transform, new Vector3( 0, 1, 0 ) ).AddComponent<Animation>();

		// Touching the "Barrel" trigger crashes the bike, with the explosion centred on the
		// barrel's position.
		bike.barrel = Make( "Barrel", goBike.transform, new Vector3( 0, 100, 0 ), "Barrel" );
		bike.barrel.AddComponent<Rigidbody>();
		Box( bike.barrel, new Vector3( 1.5f, 1.5f, 1.5f ), true );
		return Prefab( goBike );
	}

	static Transform Part( GameObject goBody, string name, Vector3 position, bool wheel )
	{
		GameObject goPart = Make( name, goBody.transform, position );
		goPart.layer = goBody.layer;
		goPart.AddComponent<Rigidbody>();
		if( wheel ) Box( goPart, Vector3.one, false );
		return goPart.transform;
	}

	static GameObject BuildRamp()
	{
		GameObject goRamp = Make( "Ramp", null, Vector3.zero );
		foreach( string sMesh in new string[] { "Ramp_Main", "Ramp_Ext1", "Ramp_Ext2" } )
		{
			Box( Make( sMesh, goRamp.transform, Vector3.zero ), new Vector3( 10, 2, 4 ), false );
		}
		// The ColliderCam trigger carries the "CameraChange" tag.
		Box( Make( "ColliderCam", goRamp.transform, Vector3.zero, "CameraChange" ), new Vector3( 1, 10, 4 ), true );
		Make( "Fire_Cylinder_L", goRamp.transform, Vector3.zero );
		Make( "Fire_Cylinder_R", goRamp.transform, Vector3.zero );
		return Prefab( goRamp );
	}

	/// <summary>
	/// The object itself is returned, so calls such as Prefab(Box(...).gameObject) can chain.
	/// </summary>
	static GameObject Prefab( GameObject go )
	{
		Engine.ToPrefab( go );
		return go;
	}

	/// <summary>
	/// The parent is set before localPosition, so the position is relative to the new parent; a
	/// null parent places the object at the root.
	/// </summary>
	static GameObject Make( string name, Transform parent, Vector3 localPosition, string tag = "Untagged" )
	{
		GameObject go = new GameObject( name );
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// The collider is returned so callers can reach its gameObject, as FinishBarrel and
	/// PerfectLand do.
	/// </summary>
	static Collider Box( GameObject go, Vector3 size, bool trigger )
	{
		Collider collider = go.AddComponent<Collider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return collider;
	}

	public Motorcycle_Controller Bike()
	{
		GameObject goBike = GameObject.FindGameObjectWithTag( "MonsterTruck" );
		// This returns null when no object carries the tag, which is the case Place and Show both
		// check.
		return goBike ? goBike.GetComponent<Motorcycle_Controller>() : null;
	}

	// The physics' part: puts the bike body there, still, turned by the angle.
	public void Place( float x, float y, float angle )
	{
		Motorcycle_Controller bike = Bike();
		if( !bike )
		{
			Console.WriteLine( "no bike to place" );
			return;
		}
		// Only the body is moved; the parts follow because they are its children.
		bike.body.transform.position = new Vector3( x, y, 0 );
		// The angle is in degrees about z, so "place 10 3 15" sets the body at (10, 3), tilted 15
		// degrees.
		bike.body.transform.rotation = Quaternion.Euler( 0, 0, angle );
		// Clearing every Rigidbody under the body, including forks and wheels, leaves no leftover
		// motion from before the move.
		foreach( Rigidbody rigidbody in bike.body.gameObject.GetComponentsInChildren<Rigidbody>() )
		{
			rigidbody.velocity = rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
