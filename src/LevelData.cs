/*
 * Builds the level layouts from ramps and pooled obstacles, and resets the scene for each attempt.
 * Start finds the scene objects it needs, spawns a first rider, and creates every reusable object
 * once: both ramps, the landing zone and an inactive pool per obstacle type. It then fills fixed
 * tables that give, for each of twenty levels, an obstacle type, position and rotation per slot.
 * LoadLevel and the reset branch of Update remove the last placed layout with DeactivateObstacles
 * before SetupLevel places a new one. SetupLevel calls SetupRamps to respawn the rider and to
 * place the ramps, finish point, landing zone and camera, then takes objects from the pools in
 * table order. The per-type counters in iActiveObstacleCount are shared by placing and removal, so
 * each SetupLevel must be undone for the same level before the next.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds every level layout as data and turns it into scene objects. It owns the obstacle pools,
/// the two ramp instances, the landing zone and the live rider instance.
/// </summary>
public class LevelData : MonoBehaviour
{

	/// <summary>
	/// Instance found by the tag "Cake". It is used for ResetStarsAndStuff and the level number
	/// text; the level indices and rider choice are read from static CakeFactory fields.
	/// </summary>
	private CakeFactory cakeFactory;
	/// <summary>
	/// Its bReset flag is polled every frame in Update. ResetAll and LevelInstructions are called
	/// after a level has been placed.
	/// </summary>
	private TouchZone touchZone;
	/// <summary>
	/// Found by its path under FinishPoint. Its fireworks are stopped whenever a level is loaded or
	/// reset.
	/// </summary>
	private FireworksStarter fireworksStarter;

	/// <summary>
	/// Rider prefabs, indexed by CakeFactory.iSelectedRider. Entry 0 is spawned at startup and
	/// whenever the selection is negative.
	/// </summary>
	public GameObject[] player;
	/// <summary>
	/// Prefab for the start ramp. It is instantiated once; after that the instance is only moved,
	/// rescaled and toggled per level.
	/// </summary>
	public GameObject rampNormalStart;
	/// <summary>
	/// Prefab for the end ramp. Its instance is turned 180 degrees about Y right after creation.
	/// </summary>
	public GameObject rampNormalEnd;
	/// <summary>
	/// Prefab for the landing zone, which SetPerfectLanding positions, tilts and stretches for each
	/// level.
	/// </summary>
	public GameObject perfectCollider;
	/// <summary>
	/// One prefab per Obstacles value, indexed by the enum's int value. goObstacles[i] holds copies
	/// of obstacles[i].
	/// </summary>
	public GameObject[] obstacles;
	/// <summary>
	/// Pool size per obstacle type, indexed like obstacles. A type's entry must be at least the
	/// largest number of that type that any single level uses.
	/// </summary>
	public int[] iObstaclesCount;
	/// <summary>
	/// Number of slots in each level's tables, read for indices 0 to 19. Each entry must be larger
	/// than the highest slot index that level writes: for example, at least 10 for level 0 and at
	/// least 43 for level 9.
	/// </summary>
	public int[] iObstaclesPerLevel;

	/// <summary>
	/// Number of levels in the tables. It is set to 20 in both Start and SetupLevelObstacleOrder,
	/// and it sizes the first dimension of every per-level array.
	/// </summary>
	private int iMaxLevel;
	/// <summary>
	/// Obstacle type for each level and slot, stored as an Obstacles value cast to int. Slot i
	/// pairs with the same index in v3ObstaclePositions and v3ObstacleRotations.
	/// </summary>
	private int[][] iObstacleOrder;

	/// <summary>
	/// World position for each level and slot, written unchanged to the pooled object's
	/// transform.position.
	/// </summary>
	private Vector3[][] v3ObstaclePositions;
	/// <summary>
	/// Euler angles in degrees for each level and slot, written to transform.eulerAngles when the
	/// slot is placed.
	/// </summary>
	private Vector3[][] v3ObstacleRotations;
	private Vector3[][] v3TweenPath;

	/// <summary>
	/// Transform of the scene object named ObstacleHolder. Every pooled obstacle is parented to it.
	/// </summary>
	private Transform tObstacleHolder;

	/// <summary>
	/// Set in the inspector. SetupRamps turns it off and back on for every level.
	/// </summary>
	public GameObject finishBarrel;

	/// <summary>
	/// The ramp and landing-zone instances are created once in InstantiateGameObjects and reused
	/// for every level.
	/// </summary>
	private GameObject goRampNormalStart;
	private GameObject goRampNormalEnd;
	private GameObject goPerfectLand;
	/// <summary>
	/// Transform of the scene object named FinishPoint. Each level case moves it to that level's
	/// finish position.
	/// </summary>
	private Transform tFinishPoint;

	/// <summary>
	/// Obstacle pools, indexed [type][slot]. Slots are handed out from 0 upward within each type,
	/// so objects at an index of iActiveObstacleCount[type] or above are the free ones.
	/// </summary>
	private GameObject[][] goObstacles;
	/// <summary>
	/// Per-type count of pool objects currently placed, which is also the index of the next free
	/// slot. SetupLevel raises it and DeactivateObstacles lowers it by the same amounts when both
	/// are given the same level.
	/// </summary>
	private int[] iActiveObstacleCount;

	/// <summary>
	/// The live rider instance. SetupRamps destroys and re-creates it on every level load or reset.
	/// </summary>
	private GameObject goPlayer;

	/// <summary>
	/// Transform of the scene object named CameraLust. It becomes the main camera's SmoothFollow
	/// target and receives each level's path.
	/// </summary>
	private Transform tCameraLust;
	/// <summary>
	/// Transform of goPlayer, refreshed whenever goPlayer is replaced. Each level case sets its
	/// start position.
	/// </summary>
	private Transform tTruck;
	/// <summary>
	/// Transform of the object tagged MainCamera. It is moved to each level's initial camera
	/// position.
	/// </summary>
	private Transform tMainCamera;

	/// <summary>
	/// Speed per bike, indexed by the number passed to SetTruckSpeed.
	/// </summary>
	public int[] iBikeSpeed;
	/// <summary>
	/// Speed chosen by the most recent SetTruckSpeed call.
	/// </summary>
	private int iCurrentBikeSpeed;

	/// <summary>
	/// Runs once: finds scene objects, spawns a first rider, allocates and fills the pools, then
	/// builds the level tables. It places no level; SetupLevel runs only from Update's reset branch
	/// or from LoadLevel.
	/// </summary>
	void Start () {
		// Requests 60 frames per second from the engine.
		Application.targetFrameRate = 60;

		// Each lookup here throws a NullReferenceException if no object carries the tag or path.
		// The scene must therefore provide Cake, GameController, FinishPoint/FireworksParent,
		// CameraLust, MainCamera, FinishPoint and ObstacleHolder.
		cakeFactory = GameObject.FindGameObjectWithTag("Cake").GetComponent<CakeFactory>();
		touchZone = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>();
		fireworksStarter = GameObject.Find("FinishPoint/FireworksParent").GetComponent<FireworksStarter>();

		tCameraLust = GameObject.Find("CameraLust").transform;

		// Must be set before v3TweenPath is sized below.
		iMaxLevel = 20;

		// Spawns rider 0 at its prefab pose so that goPlayer and tTruck exist before any level is
		// loaded. SetupRamps later destroys and replaces this instance.
		goPlayer = Instantiate(player[0],player[0].transform.position,player[0].transform.rotation) as GameObject;
		tTruck = goPlayer.transform;
		tMainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		tFinishPoint = GameObject.Find("FinishPoint").transform;

		tObstacleHolder = GameObject.Find("ObstacleHolder").transform;

		// The type count is fixed at Obstacles.EnumLength here. The obstacles and iObstaclesCount
		// arrays in the inspector need at least that many entries.
		goObstacles = new GameObject[(int)Obstacles.EnumLength][];
		// Every counter starts at 0 from the array allocation, and InstantiateGameObjects zeroes
		// them again.
		iActiveObstacleCount = new int[(int)Obstacles.EnumLength];
		for(int i = 0; i < (int)Obstacles.EnumLength; i++){
			// Pool sizes come from the inspector; a size of 0 gives that type an empty pool.
			goObstacles[i] = new GameObject[iObstaclesCount[i]];
		}

		v3TweenPath = new Vector3[iMaxLevel][];

	

		// Must run after the pool allocation above, because it fills goObstacles in place and
		// reads the lengths of its rows.
		InstantiateGameObjects();

		// Fills the tables that SetupLevel and DeactivateObstacles read, so both depend on this
		// having run first.
		SetupLevelObstacleOrder();
	}

	/// <summary>
	/// Checks once per frame for a reset request and, if there is one, rebuilds the current level
	/// from scratch.
	/// </summary>
	void Update () {

		// Order matters here. The old objects go back to the pools before SetupLevel takes them
		// again; otherwise the per-type counters would start above 0 and run past the pool ends.
		// This assumes the layout on screen is CakeFactory.iCurrentLevel, which holds after
		// LoadLevel as long as that index has not changed since.
		if(touchZone.bReset){
			DeactivateObstacles(CakeFactory.iCurrentLevel);
			SetupLevel(CakeFactory.iCurrentLevel);
			// Clears the shared static crash flags only after the new rider has been spawned by
			// SetupLevel.
			Motorcycle_Controller.crash = false;
			Motorcycle_Controller.crashed = false;
			// Called after the level is rebuilt. The whole branch repeats on every frame in which
			// bReset reads true.
			touchZone.ResetAll();
			fireworksStarter.StopFireworks();
		}
	}

	/// <summary>
	/// Creates every reusable object once: the two ramps, the landing zone and the full obstacle
	/// pools.
	/// </summary>
	void InstantiateGameObjects(){

			goRampNormalStart = Instantiate(rampNormalStart,rampNormalStart.transform.position,rampNormalStart.transform.rotation) as GameObject;
			goRampNormalEnd = Instantiate(rampNormalEnd,rampNormalEnd.transform.position,rampNormalEnd.transform.rotation) as GameObject;
			// Adds 180 degrees of yaw to the prefab's rotation so the end ramp faces the other
			// way. As a result, the child offsets set later in ActivateNormalRampEnd come out
			// mirrored in world X and Z.
			goRampNormalEnd.transform.eulerAngles += new Vector3(0,180,0);
			// Placed at its prefab pose until SetPerfectLanding moves it.
			goPerfectLand = Instantiate(perfectCollider,perfectCollider.transform.position,perfectCollider.transform.rotation) as GameObject;
		// Resets each type's counter, then fills every slot of that type's pool.
		for(int i = 0; i < goObstacles.Length; i++){
			iActiveObstacleCount[i] = 0;
			for(int j = 0; j < goObstacles[i].Length; j++){
				// Each copy starts 100 units below the origin, parented to the holder and
				// inactive, so nothing shows until SetupLevel moves and enables it.
				goObstacles[i][j] = Instantiate(obstacles[i],new Vector3(0,-100,0),Quaternion.identity) as GameObject;
				goObstacles[i][j].transform.parent = tObstacleHolder;
				goObstacles[i][j].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Builds the fixed layout tables for levels 0 to 19. Each level lists its obstacle slots in
	/// the order SetupLevel places them. The position and rotation for a slot sit at the same index
	/// in the parallel arrays.
	/// </summary>
	void SetupLevelObstacleOrder(){

		// Assigned again here, so the table size does not depend on Start having set it first.
		iMaxLevel = 20;
		iObstacleOrder = new int[iMaxLevel][];

		v3ObstaclePositions = new Vector3[iMaxLevel][];
		v3ObstacleRotations = new Vector3[iMaxLevel][];

		// Each level's three arrays share one length. Any slot left unwritten below keeps type
		// EmptyCollider at the origin with zero rotation, and it still takes an EmptyCollider pool
		// object.
		for(int i = 0; i < iMaxLevel; i++){
			// Throws IndexOutOfRangeException if iObstaclesPerLevel has fewer than 20 entries.
			iObstacleOrder[i] = new int[iObstaclesPerLevel[i]];
			v3ObstaclePositions[i] = new Vector3[iObstaclesPerLevel[i]];
			v3ObstacleRotations[i] = new Vector3[iObstaclesPerLevel[i]];
		}

		// Level 0 has seven cars in a row, spaced 5.72 apart from x = -38.5, all turned 270
		// degrees. The last one (i = 6) sits at x = -38.5 + 34.32 = -4.18.
		for(int i = 0; i < 7; i++){
			iObstacleOrder[0][i] = (int)Obstacles.Car;
			v3ObstaclePositions[0][i] = new Vector3(-38.5f + i*5.72f,1f,0f);
			v3ObstacleRotations[0][i] = new Vector3(0,270,0);
		}
		// Each level ends with three Star entries. Their Y rotations are rolled once here, so
		// they stay the same on every reset until the tables are rebuilt.
		iObstacleOrder[0][8] = iObstacleOrder[0][9] = iObstacleOrder[0][7] = (int)Obstacles.Star;
		v3ObstaclePositions[0][8] = new Vector3(-46,4f,0f);
		v3ObstaclePositions[0][9] = new Vector3(-17,13.5f,0f);
		v3ObstaclePositions[0][7] = new Vector3(19.7f,2.5f,0f);
		// The int overload of Random.Range excludes its upper bound, so each Star yaw is a whole
		// number from 0 to 178 degrees.
		v3ObstacleRotations[0][8] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[0][9] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[0][7] = new Vector3(0,Random.Range(0,179),0);

		// Levels 1 and 2 share this car layout. Slots 0 to 6 form a ground row at x = -40 + 6.9i
		// (x = 1.4 at i = 6), turned 270 degrees. Slots 7 to 12 form a raised row at y = 2.75,
		// from x = -37 to x = -2 in steps of 7, with zero rotation.
		for(int i = 0; i < 13; i++){
			iObstacleOrder[1][i] = (int)Obstacles.Car;
			if(i < 7){
				v3ObstaclePositions[1][i] = new Vector3(-40 + 6.9f*i,1,0);
				v3ObstacleRotations[1][i] = new Vector3(0,270,0);
			}else{
				v3ObstaclePositions[1][i] = new Vector3(-37 + (i-7)*7,2.75f,0);
				v3ObstacleRotations[1][i] = new Vector3(0,0,0);
			}
		}
		iObstacleOrder[1][13] = iObstacleOrder[1][14] = iObstacleOrder[1][15] = (int)Obstacles.Star;
		v3ObstaclePositions[1][13] = new Vector3(-47,4f,0);
		v3ObstaclePositions[1][14] = new Vector3(-15,15,0);
		v3ObstaclePositions[1][15] = new Vector3(20,3,0);
		v3ObstacleRotations[1][13] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[1][14] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[1][15] = new Vector3(0,Random.Range(0,179),0);

		// These are the same thirteen cars as level 1. Level 2 adds one FireRing before the Stars,
		// so its Stars move to slots 14 to 16.
		for(int i = 0; i < 13; i++){
			iObstacleOrder[2][i] = (int)Obstacles.Car;
			if(i < 7){
				v3ObstaclePositions[2][i] = new Vector3(-40 + 6.9f*i,1,0);
				v3ObstacleRotations[2][i] = new Vector3(0,270,0);
			}else{
				v3ObstaclePositions[2][i] = new Vector3(-37 + (i-7)*7,2.75f,0);
				v3ObstacleRotations[2][i] = new Vector3(0,0,0);
			}
		}
		iObstacleOrder[2][13] = (int)Obstacles.FireRing;
		v3ObstaclePositions[2][13] = new Vector3(-14,14f,0);
		v3ObstacleRotations[2][13] = new Vector3(0,0,0);
		iObstacleOrder[2][14] = iObstacleOrder[2][15] = iObstacleOrder[2][16] = (int)Obstacles.Star;
		v3ObstaclePositions[2][14] = new Vector3(-48.6f,3.25f,0);
		v3ObstaclePositions[2][15] = new Vector3(-21,15,0);
		v3ObstaclePositions[2][16] = new Vector3(-6.5f,15,0);
		v3ObstacleRotations[2][14] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[2][15] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[2][16] = new Vector3(0,Random.Range(0,179),0);

		// Level 3 has four cars turned 270 degrees, in two pairs: x = -45.5 and -40, then x = -9
		// and -4.
		for(int i = 0; i < 4; i++){
			iObstacleOrder[3][i] = (int)Obstacles.Car;
			v3ObstacleRotations[3][i] = new Vector3(0,270,0);
			if(i < 2){
				v3ObstaclePositions[3][i] = new Vector3(-45.5f + i*5.5f,1,0);
			}else{
				v3ObstaclePositions[3][i] = new Vector3(-9 + (i-2)*5,1,0);
			}
		}
		// Three rings rise to their highest point at slot 5 (y = 14.5). The outer two are tilted
		// +8 and -8 degrees about Z.
		iObstacleOrder[3][4] = iObstacleOrder[3][5] = iObstacleOrder[3][6] = (int)Obstacles.FireRing;
		v3ObstaclePositions[3][4] = new Vector3(-42,10.5f,0);
		v3ObstacleRotations[3][4] = new Vector3(0,0,8);
		v3ObstaclePositions[3][5] = new Vector3(-26,14.5f,0);
		v3ObstacleRotations[3][5] = new Vector3(0,0,0);
		v3ObstaclePositions[3][6] = new Vector3(-9,12.5f,0);
		v3ObstacleRotations[3][6] = new Vector3(0,0,-8);
		iObstacleOrder[3][7] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[3][7] = new Vector3(-24,0f,0);
		v3ObstacleRotations[3][7] = new Vector3(0,90,0);
		iObstacleOrder[3][8] = iObstacleOrder[3][9] = iObstacleOrder[3][10] = (int)Obstacles.Star;
		v3ObstaclePositions[3][8] = new Vector3(-46.7f,8.5f,0);
		v3ObstaclePositions[3][9] = new Vector3(-32,13,0);
		v3ObstaclePositions[3][10] = new Vector3(-17,14,0);
		v3ObstacleRotations[3][8] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[3][9] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[3][10] = new Vector3(0,Random.Range(0,179),0);

		// Level 4 has no car. A TrailerTruck and a Helicopter share x = -36.5, with the Helicopter
		// 5.5 units up and 3 units along Z, between two Trucks that face opposite ways.
		iObstacleOrder[4][0] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[4][0] = new Vector3(-36.5f,0f,0);
		v3ObstacleRotations[4][0] = new Vector3(0,90,0);
		iObstacleOrder[4][1] = iObstacleOrder[4][2] = (int)Obstacles.Truck;
		v3ObstaclePositions[4][1] = new Vector3(-54,0f,0);
		v3ObstacleRotations[4][1] = new Vector3(0,90,0);
		v3ObstaclePositions[4][2] = new Vector3(-18.5f,0,0);
		v3ObstacleRotations[4][2] = new Vector3(0,270,0);
		iObstacleOrder[4][3] = (int)Obstacles.Helicopter;
		v3ObstaclePositions[4][3] = new Vector3(-36.5f,5.5f,3);
		v3ObstacleRotations[4][3] = new Vector3(0,0,0);
		iObstacleOrder[4][4] = iObstacleOrder[4][5] = iObstacleOrder[4][6] = (int)Obstacles.Star;
		v3ObstaclePositions[4][4] = new Vector3(-52,15.5f,0);
		v3ObstaclePositions[4][5] = new Vector3(-36.6f,17.5f,0);
		v3ObstaclePositions[4][6] = new Vector3(-21,15.5f,0);
		v3ObstacleRotations[4][4] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[4][5] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[4][6] = new Vector3(0,Random.Range(0,179),0);

		// Level 5 places four Fire objects 12 apart, at x = -17.5, -5.5, 6.5 and 18.5.
		for(int i = 0; i < 4; i++){
			iObstacleOrder[5][i] = (int)Obstacles.Fire;
			v3ObstaclePositions[5][i] = new Vector3(-17.5f + i*12,0,0);
			v3ObstacleRotations[5][i] = new Vector3(0,0,0);
		}
		iObstacleOrder[5][4] = iObstacleOrder[5][5] = iObstacleOrder[5][6] = (int)Obstacles.Star;
		v3ObstaclePositions[5][4] = new Vector3(-19,14,0);
		v3ObstaclePositions[5][5] = new Vector3(1.5f,20.5f,0);
		v3ObstaclePositions[5][6] = new Vector3(22,15.9f,0);
		v3ObstacleRotations[5][4] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[5][5] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[5][6] = new Vector3(0,Random.Range(0,179),0);

		// Level 6 places Fire at x = -24.8 + 11.3i, giving -24.8, -13.5, -2.2 and 9.1. The two
		// rings below sit at x = -18 and x = 5, 21 units up.
		for(int i = 0; i < 4; i++){
			iObstacleOrder[6][i] = (int)Obstacles.Fire;
			v3ObstaclePositions[6][i] = new Vector3(-24.8f + i*11.3f,0,0);
			v3ObstacleRotations[6][i] = new Vector3(0,0,0);
		}
		for(int i = 4; i < 6; i++){
			iObstacleOrder[6][i] = (int)Obstacles.FireRing;
			v3ObstaclePositions[6][i] = new Vector3(-18 + (i-4)*23,21,0);
			v3ObstacleRotations[6][i] = new Vector3(0,0,0);
		}
		iObstacleOrder[6][6] = iObstacleOrder[6][7] = iObstacleOrder[6][8] = (int)Obstacles.Star;
		v3ObstaclePositions[6][6] = new Vector3(-10,21.5f,0);
		v3ObstaclePositions[6][7] = new Vector3(11.2f,19.9f,0);
		v3ObstaclePositions[6][8] = new Vector3(41,4,0);
		v3ObstacleRotations[6][6] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[6][7] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[6][8] = new Vector3(0,Random.Range(0,179),0);

		// Level 7 has two TrailerTrucks facing opposite ways, 29 units apart, each with a
		// Helicopter nearby at y = 5.7.
		iObstacleOrder[7][0] = iObstacleOrder[7][1] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[7][0] = new Vector3(-28.72f,0,0);
		v3ObstacleRotations[7][0] = new Vector3(0,270,0);
		v3ObstaclePositions[7][1] = new Vector3(0.28f,0,0);
		v3ObstacleRotations[7][1] = new Vector3(0,90,0);
		iObstacleOrder[7][2] = iObstacleOrder[7][3] = (int)Obstacles.Helicopter;
		v3ObstaclePositions[7][2] = new Vector3(-25,5.7f,0);
		v3ObstacleRotations[7][2] = new Vector3(0,90,0);
		v3ObstaclePositions[7][3] = new Vector3(-3,5.7f,0);
		v3ObstacleRotations[7][3] = new Vector3(0,270,0);
		iObstacleOrder[7][4] = iObstacleOrder[7][5] = iObstacleOrder[7][6] = (int)Obstacles.Star;
		v3ObstaclePositions[7][4] = new Vector3(-30.83f,18.7f,0);
		v3ObstaclePositions[7][5] = new Vector3(-12.64f,20,0);
		v3ObstaclePositions[7][6] = new Vector3(6.43f,16.1f,0);
		v3ObstacleRotations[7][4] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[7][5] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[7][6] = new Vector3(0,Random.Range(0,179),0);

		// Level 8 has four Helicopters 13 apart, from x = -27.5 to 11.5 at y = 7.5. The two
		// offsets below lift the middle pair to y = 10.5.
		for(int i = 0; i < 4; i++){
			iObstacleOrder[8][i] = (int)Obstacles.Helicopter;
			v3ObstaclePositions[8][i] = new Vector3(-27.5f + i*13,7.5f,0);
			v3ObstacleRotations[8][i] = new Vector3(0,0,0);
		}
		// Runs after the loop so it adjusts positions the loop has already written. Placed before
		// the loop, the offset would be overwritten.
		v3ObstaclePositions[8][1] += new Vector3(0,3,0);
		v3ObstaclePositions[8][2] += new Vector3(0,3,0);
		// Three Choppers at x = -33, -8 and 17, set 1.8 units along Z.
		for(int i = 4; i < 7; i++){
			iObstacleOrder[8][i] = (int)Obstacles.Chopper;
			v3ObstaclePositions[8][i] = new Vector3(-33 + (i-4)*25,0,1.8f);
			v3ObstacleRotations[8][i] = new Vector3(0,0,0);
		}
		iObstacleOrder[8][7] = iObstacleOrder[8][8] = iObstacleOrder[8][9] = (int)Obstacles.Star;
		v3ObstaclePositions[8][7] = new Vector3(-35,17,0);
		v3ObstaclePositions[8][8] = new Vector3(-9,27.6f,0);
		v3ObstaclePositions[8][9] = new Vector3(22,18.2f,0);
		v3ObstacleRotations[8][7] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[8][8] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[8][9] = new Vector3(0,Random.Range(0,179),0);

		// Level 9 uses 36 BrickWallSet pieces, the most of any one type in any level. The
		// BrickWallSet pool therefore needs at least 36 objects.
		for(int i = 0; i < 36; i++){
			iObstacleOrder[9][i] = (int)Obstacles.BrickWallSet;
			v3ObstacleRotations[9][i] = new Vector3(0,0,0);

			// BrickWallSet pieces stack in columns of nine, 2 units apart. Index i goes to column i/9,
			// at height (i mod 9)*2, so i = 20 lands at x = 64, y = 4.
			if(i < 9){
				v3ObstaclePositions[9][i] = new Vector3(34,i*2,0);
			}else if(i < 18){
				v3ObstaclePositions[9][i] = new Vector3(49,(i-9)*2,0);
			}else if(i < 27){
				v3ObstaclePositions[9][i] = new Vector3(64,(i-18)*2,0);
			}else{
				v3ObstaclePositions[9][i] = new Vector3(79,(i-27)*2,0);
			}
		}
		// Four EmptyCollider slots at ground level, 13 apart from x = 32 to x = 71, each 2 units
		// left of a brick column or 2 units right of the one before.
		for(int i = 36; i < 40; i++){
			iObstacleOrder[9][i] = (int)Obstacles.EmptyCollider;
			v3ObstacleRotations[9][i] = new Vector3(0,0,0);
			v3ObstaclePositions[9][i] = new Vector3(32 + (i-36)*13,0,0);
		}
		iObstacleOrder[9][40] = iObstacleOrder[9][41] = iObstacleOrder[9][42] = (int)Obstacles.Star;
		v3ObstaclePositions[9][40] = new Vector3(40.5f,15.5f,0);
		v3ObstaclePositions[9][41] = new Vector3(56.9f,16.5f,0);
		v3ObstaclePositions[9][42] = new Vector3(72.5f,14.75f,0);
		v3ObstacleRotations[9][40] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[9][41] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[9][42] = new Vector3(0,Random.Range(0,179),0);

		// Level 10's first slot is a FireRing, so slots are not grouped by type. SetupLevel works
		// with any order because it counts each type separately.
		iObstacleOrder[10][0] = (int)Obstacles.FireRing;
		v3ObstaclePositions[10][0] = new Vector3(77.8f,14.1f,0);
		v3ObstacleRotations[10][0] = new Vector3(0,0,0);

		iObstacleOrder[10][1] = (int)Obstacles.Truck;
		v3ObstaclePositions[10][1] = new Vector3(-54,0,0);
		v3ObstacleRotations[10][1] = new Vector3(0,0,0);
		iObstacleOrder[10][2] = iObstacleOrder[10][3] = iObstacleOrder[10][4] = (int)Obstacles.Chopper;
		v3ObstaclePositions[10][2] = new Vector3(69,0.5f,2.3f);
		v3ObstacleRotations[10][2] = new Vector3(0,0,0);
		v3ObstaclePositions[10][3] = new Vector3(87,1,2.3f);
		v3ObstacleRotations[10][3] = new Vector3(0,0,0);
		v3ObstaclePositions[10][4] = new Vector3(105,0.5f,2.3f);
		v3ObstacleRotations[10][4] = new Vector3(0,0,0);

		// This start-ramp obstacle comes from the pool. It is separate from the goRampNormalStart
		// instance that SetupRamps places.
		iObstacleOrder[10][5] = (int)Obstacles.NormalRampL_Start;
		v3ObstaclePositions[10][5] = new Vector3(44.5f,0,0);
		v3ObstacleRotations[10][5] = new Vector3(0,0,0);

		iObstacleOrder[10][6] = (int)Obstacles.RampRing; 
		v3ObstaclePositions[10][6] = new Vector3(-62.5f,23,0);
		v3ObstacleRotations[10][6] = new Vector3(0,0,-10);

		iObstacleOrder[10][7] = iObstacleOrder[10][8] = iObstacleOrder[10][9] = (int)Obstacles.Star;
		v3ObstaclePositions[10][7] = new Vector3(-52,22,0);
		v3ObstaclePositions[10][8] = new Vector3(-65,14f,0);
		v3ObstaclePositions[10][9] = new Vector3(132,7,0);
		v3ObstacleRotations[10][7] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[10][8] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[10][9] = new Vector3(0,Random.Range(0,179),0);

		// Level 11's loop starts at 1 because slot 0 is filled with a Car after the loop. Slots 1
		// to 7 form a column at x = -50 and slots 8 to 14 a column at x = -37, each with heights 0
		// to 12.
		for(int i = 1; i < 15; i++){
			iObstacleOrder[11][i] = (int)Obstacles.BrickWallSet;
			v3ObstacleRotations[11][i] = new Vector3(0,0,0);
			if(i < 8){
				v3ObstaclePositions[11][i] = new Vector3(-50,(i-1)*2,0);
			}else{
				v3ObstaclePositions[11][i] = new Vector3(-37,(i-8)*2,0);
			}
		}
		iObstacleOrder[11][0] = (int)Obstacles.Car;
		v3ObstaclePositions[11][0] = new Vector3(68,0,0);
		v3ObstacleRotations[11][0] = new Vector3(0,90,0);

		// Two EmptyCollider slots sit one unit right of each brick column, at x = -49 and x = -36.
		iObstacleOrder[11][15] = iObstacleOrder[11][16] = (int)Obstacles.EmptyCollider;
		v3ObstacleRotations[11][15] = v3ObstacleRotations[11][16] = new Vector3(0,90,0);
		v3ObstaclePositions[11][15] = new Vector3(-49,0,0);
		v3ObstaclePositions[11][16] = new Vector3(-36,0,0);

		iObstacleOrder[11][17] = (int)Obstacles.NormalRampL_End;
		iObstacleOrder[11][18] = (int)Obstacles.NormalRampS_Start;
		v3ObstaclePositions[11][17] = new Vector3(-13.5f,0,0);
		v3ObstacleRotations[11][17] = new Vector3(0,0,0);
		v3ObstaclePositions[11][18] = new Vector3(63.7f,0,0);
		v3ObstacleRotations[11][18] = new Vector3(0,0,0);

		iObstacleOrder[11][19] = (int)Obstacles.RampRing;
		v3ObstaclePositions[11][19] = new Vector3(61,25.5f,0);
		v3ObstacleRotations[11][19] = new Vector3(0,0,-10);

		iObstacleOrder[11][20] = iObstacleOrder[11][21] = iObstacleOrder[11][22] = (int)Obstacles.Star;
		v3ObstaclePositions[11][20] = new Vector3(1,4.5f,0);
		v3ObstaclePositions[11][21] = new Vector3(55,16,0f);
		v3ObstaclePositions[11][22] = new Vector3(105,4,0);
		v3ObstacleRotations[11][20] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[11][21] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[11][22] = new Vector3(0,Random.Range(0,179),0);
		
		// Level 12 has 22 BrickWallSet pieces in four columns of 5, 6, 6 and 5 at x = 191, 206,
		// 221 and 236. For example, slot 16 is the sixth piece of the x = 221 column, at y = (16 -
		// 11) * 2 = 10.
		for(int i = 0; i < 22; i++){
			iObstacleOrder[12][i] = (int)Obstacles.BrickWallSet;
			v3ObstacleRotations[12][i] = new Vector3(0,0,0);
			if(i < 5){
				v3ObstaclePositions[12][i] = new Vector3(191,i*2,0);
			}else if(i < 11){
				v3ObstaclePositions[12][i] = new Vector3(206,(i-5)*2,0);
			}else if(i < 17){
				v3ObstaclePositions[12][i] = new Vector3(221,(i-11)*2,0);
			}else if(i < 22){
				v3ObstaclePositions[12][i] = new Vector3(236,(i-17)*2,0);
			}
		}
		// EmptyColliders 15 apart from x = 197 to x = 242, each 6 units right of a brick column.
		for(int i = 22; i < 26; i++){
			iObstacleOrder[12][i] = (int)Obstacles.EmptyCollider;
			v3ObstacleRotations[12][i] = new Vector3(0,0,0);
			v3ObstaclePositions[12][i] = new Vector3(197 + (i-22)*15,0,0);
		}
		iObstacleOrder[12][26] = iObstacleOrder[12][27] = (int)Obstacles.FireRing;
		v3ObstaclePositions[12][26] = new Vector3(-45,20.4f,0);
		v3ObstacleRotations[12][26] = new Vector3(0,0,12);
		v3ObstaclePositions[12][27] = new Vector3(60,38,0);
		v3ObstacleRotations[12][27] = new Vector3(0,0,-30);

		iObstacleOrder[12][28] = iObstacleOrder[12][29] = (int)Obstacles.Helicopter;
		v3ObstaclePositions[12][28] = new Vector3(-52.2f,4f,0);
		v3ObstacleRotations[12][28] = new Vector3(0,0,0);
		v3ObstaclePositions[12][29] = new Vector3(-38f,4.1f,0);
		v3ObstacleRotations[12][29] = new Vector3(0,0,0);

		iObstacleOrder[12][30] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[12][30] = new Vector3(51,0,0);
		v3ObstacleRotations[12][30] = new Vector3(0,90,0);
		
		iObstacleOrder[12][31] = iObstacleOrder[12][32] = (int)Obstacles.Truck;
		v3ObstaclePositions[12][31] = new Vector3(71,0,0);
		v3ObstacleRotations[12][31] = new Vector3(0,90,0);
		v3ObstaclePositions[12][32] = new Vector3(80,0,0);
		v3ObstacleRotations[12][32] = new Vector3(0,270,0);

		// A MidRamp placed 30 units below ground. SetupRamps re-enables child 0 of every MidRamp
		// before this level is filled.
		iObstacleOrder[12][33] = (int)Obstacles.MidRamp;
		v3ObstaclePositions[12][33] = new Vector3(33,-30,0);
		v3ObstacleRotations[12][33] = new Vector3(0,0,0);

		iObstacleOrder[12][34] = (int)Obstacles.NormalRampL_End;
		iObstacleOrder[12][35] = (int)Obstacles.NormalRampS_Start;
		v3ObstaclePositions[12][34] = new Vector3(102,-0.1f,0);
		v3ObstacleRotations[12][34] = new Vector3(0,0,0);
		v3ObstaclePositions[12][35] = new Vector3(189,0,0);
		v3ObstacleRotations[12][35] = new Vector3(0,0,0);
		
		iObstacleOrder[12][36] = (int)Obstacles.RampRing;
		v3ObstaclePositions[12][36] = new Vector3(24.3f,56,0);
		v3ObstacleRotations[12][36] = new Vector3(0,0,0);

		iObstacleOrder[12][37] = iObstacleOrder[12][38] = iObstacleOrder[12][39] = (int)Obstacles.Star;
		v3ObstaclePositions[12][37] = new Vector3(13,21,0);
		v3ObstaclePositions[12][38] = new Vector3(20,47,0);
		v3ObstaclePositions[12][39] = new Vector3(128,7.5f,0);
		v3ObstacleRotations[12][37] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[12][38] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[12][39] = new Vector3(0,Random.Range(0,179),0);

		iObstacleOrder[13][0] = iObstacleOrder[13][1] = (int)Obstacles.Fire;
		v3ObstaclePositions[13][0] = new Vector3(-51,0,0);
		v3ObstacleRotations[13][0] = new Vector3(0,0,0);
		v3ObstaclePositions[13][1] = new Vector3(-37,0,0);
		v3ObstacleRotations[13][1] = new Vector3(0,0,0);

		iObstacleOrder[13][2] = (int)Obstacles.Helicopter;
		v3ObstaclePositions[13][2] = new Vector3(40.9f,10,0);
		v3ObstacleRotations[13][2] = new Vector3(0,0,0);

		iObstacleOrder[13][3] = iObstacleOrder[13][4] = (int)Obstacles.Chopper;
		v3ObstaclePositions[13][3] = new Vector3(136,14.5f,4.5f);
		v3ObstacleRotations[13][3] = new Vector3(0,0,0);
		v3ObstaclePositions[13][4] = new Vector3(126,4,4.5f);
		v3ObstacleRotations[13][4] = new Vector3(0,0,0);

		// Two MidRamps, the second tilted -15 degrees about Z, so the MidRamp pool needs at least
		// two objects.
		iObstacleOrder[13][5] = iObstacleOrder[13][6] = (int)Obstacles.MidRamp;
		v3ObstaclePositions[13][5] = new Vector3(33,-40,0);
		v3ObstacleRotations[13][5] = new Vector3(0,0,0);
		v3ObstaclePositions[13][6] = new Vector3(103,-33.5f,0);
		v3ObstacleRotations[13][6] = new Vector3(0,0,-15);

		iObstacleOrder[13][7] = iObstacleOrder[13][8] = (int)Obstacles.RampRing;
		v3ObstaclePositions[13][7] = new Vector3(24,46,0);
		v3ObstaclePositions[13][8] = new Vector3(117,51.5f,0);
		v3ObstacleRotations[13][7] = new Vector3(0,0,0);
		v3ObstacleRotations[13][8] = new Vector3(0,0,-15);

		iObstacleOrder[13][9] = iObstacleOrder[13][10] = iObstacleOrder[13][11] = (int)Obstacles.Star;
		v3ObstaclePositions[13][9] = new Vector3(-42,13,0);
		v3ObstaclePositions[13][10] = new Vector3(25,57,0);
		v3ObstaclePositions[13][11] = new Vector3(107,52,0);
		v3ObstacleRotations[13][9] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[13][10] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[13][11] = new Vector3(0,Random.Range(0,179),0);

		iObstacleOrder[14][0] = (int)Obstacles.FireRing;
		v3ObstaclePositions[14][0] = new Vector3(13.4f,30.16f,0);
		v3ObstacleRotations[14][0] = new Vector3(0,0,45);

		iObstacleOrder[14][1] = iObstacleOrder[14][2] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[14][1] = new Vector3(16.1f,0,0);
		v3ObstacleRotations[14][1] = new Vector3(0,90,0);
		v3ObstaclePositions[14][2] = new Vector3(43.7f,0,0);
		v3ObstacleRotations[14][2] = new Vector3(0,270,0);

		// Two MidRamp_Straight pieces 48.8 apart at y = -37. Level 16 repeats the same 48.8
		// spacing for its three pieces.
		iObstacleOrder[14][3] = iObstacleOrder[14][4] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[14][3] = new Vector3(106,-37,0);
		v3ObstacleRotations[14][3] = new Vector3(0,0,0);
		v3ObstaclePositions[14][4] = new Vector3(154.8f,-37,0);
		v3ObstacleRotations[14][4] = new Vector3(0,0,0);

		iObstacleOrder[14][5] = iObstacleOrder[14][6] = iObstacleOrder[14][7] = (int)Obstacles.Star;
		v3ObstaclePositions[14][5] = new Vector3(-10,5.9f,0);
		v3ObstaclePositions[14][6] = new Vector3(38.6f,54.6f,0);
		v3ObstaclePositions[14][7] = new Vector3(67,54.6f,0);
		v3ObstacleRotations[14][5] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[14][6] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[14][7] = new Vector3(0,Random.Range(0,179),0);

		// Level 15 starts with two FireRings tilted in opposite directions, +32 and -25 degrees
		// about Z.
		iObstacleOrder[15][0] = iObstacleOrder[15][1] = (int)Obstacles.FireRing;
		v3ObstaclePositions[15][0] = new Vector3(4.8f,39,0);
		v3ObstacleRotations[15][0] = new Vector3(0,0,32);
		v3ObstaclePositions[15][1] = new Vector3(113,40,0);
		v3ObstacleRotations[15][1] = new Vector3(0,0,-25);
		
		// Four Trucks 13 apart from x = -15 to x = 24, alternating 270 and 90 degrees of yaw.
		iObstacleOrder[15][2] = iObstacleOrder[15][3] = iObstacleOrder[15][4] = iObstacleOrder[15][5] = (int)Obstacles.Truck;
		v3ObstacleRotations[15][2] = v3ObstacleRotations[15][4] = new Vector3(0,270,0);
		v3ObstacleRotations[15][3] = v3ObstacleRotations[15][5] = new Vector3(0,90,0);
		v3ObstaclePositions[15][2] = new Vector3(-15,0,0);
		v3ObstaclePositions[15][3] = new Vector3(-2,0,0);
		v3ObstaclePositions[15][4] = new Vector3(11,0,0);
		v3ObstaclePositions[15][5] = new Vector3(24,0,0);

		iObstacleOrder[15][6] = iObstacleOrder[15][7] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[15][6] = new Vector3(99,0,0);
		v3ObstacleRotations[15][6] = new Vector3(0,90,0);
		v3ObstaclePositions[15][7] = new Vector3(131,0,0);
		v3ObstacleRotations[15][7] = new Vector3(0,270,0);

		iObstacleOrder[15][8] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[15][8] = new Vector3(80,-46,0);
		v3ObstacleRotations[15][8] = new Vector3(0,0,0);

		iObstacleOrder[15][9] = iObstacleOrder[15][10] = iObstacleOrder[15][11] = (int)Obstacles.Star;
		v3ObstaclePositions[15][9] = new Vector3(-6.5f,32.5f,0);
		v3ObstaclePositions[15][10] = new Vector3(55,45,0);
		v3ObstaclePositions[15][11] = new Vector3(127,36,0);
		v3ObstacleRotations[15][9] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[15][10] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[15][11] = new Vector3(0,Random.Range(0,179),0);

		// Level 16 has two columns of three bricks, at x = 45 and x = 55.
		for(int i = 0; i < 6; i++){
			iObstacleOrder[16][i] = (int)Obstacles.BrickWallSet;
			v3ObstacleRotations[16][i] = new Vector3(0,0,0);
			if( i < 3){
				v3ObstaclePositions[16][i] = new Vector3(45,i*2,0);
			}else if(i < 6){
				v3ObstaclePositions[16][i] = new Vector3(55,(i-3)*2,0);
			}
		}
		iObstacleOrder[16][6] = iObstacleOrder[16][7] = (int)Obstacles.FireRing;
		v3ObstaclePositions[16][6] = new Vector3(120,25,0);
		v3ObstacleRotations[16][6] = new Vector3(0,0,32);
		v3ObstaclePositions[16][7] = new Vector3(156,45,0);
		v3ObstacleRotations[16][7] = new Vector3(0,0,27);

		iObstacleOrder[16][8] = iObstacleOrder[16][9] = (int)Obstacles.Helicopter;
		v3ObstaclePositions[16][8] = new Vector3(-51,-0.2f,0);
		v3ObstacleRotations[16][8] = new Vector3(0,0,0);
		v3ObstaclePositions[16][9] = new Vector3(-39,0,0);
		v3ObstacleRotations[16][9] = new Vector3(0,0,0);

		iObstacleOrder[16][10] = (int)Obstacles.Chopper;
		v3ObstaclePositions[16][10] = new Vector3(140.5f,6,3.8f);
		v3ObstacleRotations[16][10] = new Vector3(0,0,0);

		iObstacleOrder[16][11] = iObstacleOrder[16][12] = (int)Obstacles.TrailerTruck;
		v3ObstaclePositions[16][11] = new Vector3(120,0,0);
		v3ObstacleRotations[16][11] = new Vector3(0,-90,0);
		v3ObstaclePositions[16][12] = new Vector3(160,0,0);
		v3ObstacleRotations[16][12] = new Vector3(0,270,0);

		iObstacleOrder[16][13] = (int)Obstacles.NormalRampL_End;
		iObstacleOrder[16][14] = (int)Obstacles.NormalRampS_Start;
		v3ObstaclePositions[16][13] = new Vector3(-13.5f,0,0);
		v3ObstacleRotations[16][13] = new Vector3(0,0,0);
		v3ObstaclePositions[16][14] = new Vector3(105,-0.1f,0);
		v3ObstacleRotations[16][14] = new Vector3(0,0,0);

		iObstacleOrder[16][15] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[16][15] = new Vector3(226.5f,-43.6f,0);
		v3ObstacleRotations[16][15] = new Vector3(0,0,0);

		iObstacleOrder[16][16] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[16][16] = new Vector3(275.3f,-43.6f,0);
		v3ObstacleRotations[16][16] = new Vector3(0,0,0);

		iObstacleOrder[16][17] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[16][17] = new Vector3(324.1f,-43.6f,0);
		v3ObstacleRotations[16][17] = new Vector3(0,0,0);

		iObstacleOrder[16][18] = iObstacleOrder[16][19] = iObstacleOrder[16][20] = (int)Obstacles.Star;
		v3ObstaclePositions[16][18] = new Vector3(-45,11.5f,0);
		v3ObstaclePositions[16][19] = new Vector3(28,3,0);
		v3ObstaclePositions[16][20] = new Vector3(138,37,0);
		v3ObstacleRotations[16][18] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[16][19] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[16][20] = new Vector3(0,Random.Range(0,179),0);

		iObstacleOrder[17][0] = (int)Obstacles.FireRing;
		v3ObstaclePositions[17][0] = new Vector3(-46.5f,58.1f,0);
		v3ObstacleRotations[17][0] = new Vector3(0,0,-40.5f);
		// Slot 6 is given type Chopper in this chained assignment and is then overwritten with
		// Helicopter a few lines down.
		iObstacleOrder[17][1] = iObstacleOrder[17][2] = iObstacleOrder[17][3] = iObstacleOrder[17][4] = iObstacleOrder[17][5] = iObstacleOrder[17][6] = (int)Obstacles.Chopper;
		// This chained rotation covers slots 1 to 5 only. Slot 6 gets its rotation separately,
		// once it has become a Helicopter.
		v3ObstacleRotations[17][1] = v3ObstacleRotations[17][2] = v3ObstacleRotations[17][3] = v3ObstacleRotations[17][4] = v3ObstacleRotations[17][5] = new Vector3(0,0,0);
		// Five Choppers 24 apart from x = 66 to x = 162. They rise to y = 28 at the middle slot
		// and fall back to y = 12.
		v3ObstaclePositions[17][1] = new Vector3(66,12,0);
		v3ObstaclePositions[17][2] = new Vector3(90,21,0);
		v3ObstaclePositions[17][3] = new Vector3(114,28,0);
		v3ObstaclePositions[17][4] = new Vector3(138,21,0);
		v3ObstaclePositions[17][5] = new Vector3(162,12,0);
		iObstacleOrder[17][6] = (int)Obstacles.Helicopter;
		v3ObstaclePositions[17][6] = new Vector3(-63.3f,39,0);
		v3ObstacleRotations[17][6] = new Vector3(0,0,0);

		// Thirteen Helicopters at ground level, 11 apart from x = 45 to x = 177. With slot 6, the
		// level has 14 Helicopters, so that pool needs at least 14 objects.
		for(int i = 7; i < 20; i++){
			iObstacleOrder[17][i] = (int)Obstacles.Helicopter;
			v3ObstaclePositions[17][i] = new Vector3(45 + (i-7)*11,0,0);
			v3ObstacleRotations[17][i] = new Vector3(0,0,0);
		}

		iObstacleOrder[17][20] = (int)Obstacles.MidRamp;
		v3ObstaclePositions[17][20] = new Vector3(6.1f,-38.1f,0);
		v3ObstacleRotations[17][20] = new Vector3(0,0,-35);

		iObstacleOrder[17][21] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[17][21] = new Vector3(-70,-27,0);
		v3ObstacleRotations[17][21] = new Vector3(0,0,0);

		iObstacleOrder[17][22] = iObstacleOrder[17][23] = iObstacleOrder[17][24] = (int)Obstacles.Star;
		v3ObstaclePositions[17][22] = new Vector3(-3,30,0);
		v3ObstaclePositions[17][23] = new Vector3(78,38,0);
		v3ObstaclePositions[17][24] = new Vector3(149,40,0);
		v3ObstacleRotations[17][22] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[17][23] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[17][24] = new Vector3(0,Random.Range(0,179),0);

		// Level 18 has six columns of three bricks, 10 apart from x = 22 to x = 72.
		for(int i = 0; i < 18; i++){
			iObstacleOrder[18][i] = (int)Obstacles.BrickWallSet;
			v3ObstacleRotations[18][i] = new Vector3(0,0,0);
			if(i < 3){
				v3ObstaclePositions[18][i] = new Vector3(22,i*2,0);
			}else if(i < 6){
				v3ObstaclePositions[18][i] = new Vector3(32,(i-3)*2,0);
			}else if(i < 9){
				v3ObstaclePositions[18][i] = new Vector3(42,(i-6)*2,0);
			}else if(i < 12){
				v3ObstaclePositions[18][i] = new Vector3(52,(i-9)*2,0);
			}else if(i < 15){
				v3ObstaclePositions[18][i] = new Vector3(62,(i-12)*2,0);
			}else {
				v3ObstaclePositions[18][i] = new Vector3(72,(i-15)*2,0);
			}
		}
		// The level opens with two FireRings high up at x = -70 and x = -41, tilted -29 and -37
		// degrees.
		iObstacleOrder[18][18] = iObstacleOrder[18][19] = (int)Obstacles.FireRing;
		v3ObstaclePositions[18][18] = new Vector3(-70,45,0);
		v3ObstacleRotations[18][18] = new Vector3(0,0,-29);
		v3ObstaclePositions[18][19] = new Vector3(-41,29,0);
		v3ObstacleRotations[18][19] = new Vector3(0,0,-37);

		iObstacleOrder[18][20] = iObstacleOrder[18][21] = iObstacleOrder[18][22] = (int)Obstacles.Chopper;
		v3ObstaclePositions[18][20] = new Vector3(-75,2,0);
		v3ObstacleRotations[18][20] = new Vector3(0,0,0);
		v3ObstaclePositions[18][21] = new Vector3(-60,12,0);
		v3ObstacleRotations[18][21] = new Vector3(0,0,0);
		v3ObstaclePositions[18][22] = new Vector3(-45,2,0);
		v3ObstacleRotations[18][22] = new Vector3(0,0,0);

		// Seven Choppers on a diagonal: x = 130 + 10k and y = 5k, where k = i - 23, so slot 29
		// lands at (190, 30), 3.8 units along Z. Together with slots 20 to 22, this level uses 10
		// Choppers.
		for(int i = 23; i < 30; i++){
			iObstacleOrder[18][i] = (int)Obstacles.Chopper;
			v3ObstacleRotations[18][i] = new Vector3(0,0,0);
			v3ObstaclePositions[18][i] = new Vector3(130 + (i-23)*10,(i-23)*5,3.8f);
		}

		// These ramp slots are pool objects. The main start and end ramps for this level come from
		// case 18 in SetupRamps.
		iObstacleOrder[18][30] = (int)Obstacles.NormalRampL_End;
		iObstacleOrder[18][31] = (int)Obstacles.NormalRampS_Start;
		v3ObstaclePositions[18][30] = new Vector3(-12,-2.7f,0);
		v3ObstacleRotations[18][30] = new Vector3(0,0,0);
		v3ObstaclePositions[18][31] = new Vector3(120,0,0);
		v3ObstacleRotations[18][31] = new Vector3(0,0,0);

		iObstacleOrder[18][32] = iObstacleOrder[18][33] = iObstacleOrder[18][34] = iObstacleOrder[18][35] = (int)Obstacles.MidRamp_Straight;
		v3ObstacleRotations[18][32] = v3ObstacleRotations[18][33] = v3ObstacleRotations[18][34] = v3ObstacleRotations[18][35] = new Vector3(0,0,0);
		v3ObstaclePositions[18][32] = new Vector3(-85,-46,0);
		v3ObstaclePositions[18][33] = new Vector3(250,-46,0);
		v3ObstaclePositions[18][34] = new Vector3(298.8f,-46,0);
		v3ObstaclePositions[18][35] = new Vector3(347.5f,-46,0);

		iObstacleOrder[18][36] = iObstacleOrder[18][37] = iObstacleOrder[18][38] = (int)Obstacles.Star;
		v3ObstaclePositions[18][36] = new Vector3(-52,37,0);
		v3ObstaclePositions[18][37] = new Vector3(132,23,0);
		v3ObstaclePositions[18][38] = new Vector3(235,45.5f,0);
		v3ObstacleRotations[18][36] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[18][37] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[18][38] = new Vector3(0,Random.Range(0,179),0);

		// Level 19 has two cars, a FireRing, nine bricks, five Helicopters, four rising Choppers,
		// ramp pieces and three Stars.
		iObstacleOrder[19][0] = iObstacleOrder[19][1] = (int)Obstacles.Car;
		v3ObstacleRotations[19][0] = v3ObstacleRotations[19][1] = new Vector3(0,270,0);
		v3ObstaclePositions[19][0] = new Vector3(-65.5f,0,0);
		v3ObstaclePositions[19][1] = new Vector3(-61,0,0);
		iObstacleOrder[19][2] = (int)Obstacles.FireRing;
		v3ObstaclePositions[19][2] = new Vector3(73,15,0);
		v3ObstacleRotations[19][2] = new Vector3(0,0,0);

		// Nine bricks in three columns of three, at x = -19, -12 and -5.
		for(int i = 3; i < 12; i++){
			iObstacleOrder[19][i] = (int)Obstacles.BrickWallSet;
			v3ObstacleRotations[19][i] = new Vector3(0,0,0);
			if(i < 6){
				v3ObstaclePositions[19][i] = new Vector3(-19,(i-3)*2,0);
			}else if(i < 9){
				v3ObstaclePositions[19][i] = new Vector3(-12,(i-6)*2,0);
			}else if(i < 12){
				v3ObstaclePositions[19][i] = new Vector3(-5,(i-9)*2,0);
			}
		}

		// Helicopters at x = 48 + 11.5k, giving 48, 59.5, 71, 82.5 and 94.
		for(int i = 12; i < 17; i++){
			iObstacleOrder[19][i] = (int)Obstacles.Helicopter;
			v3ObstacleRotations[19][i] = new Vector3(0,0,0);
			v3ObstaclePositions[19][i] = new Vector3(48 + (i-12)*11.5f,0,0);
		}

		// Choppers 17 apart in X, climbing from y = 23 to y = 34.
		iObstacleOrder[19][17] = iObstacleOrder[19][18] = iObstacleOrder[19][19] = iObstacleOrder[19][20] = (int)Obstacles.Chopper;
		v3ObstaclePositions[19][17] = new Vector3(218,23,3);
		v3ObstacleRotations[19][17] = new Vector3(0,0,0);
		v3ObstaclePositions[19][18] = new Vector3(235,27,3);
		v3ObstacleRotations[19][18] = new Vector3(0,0,0);
		v3ObstaclePositions[19][19] = new Vector3(252,31,3);
		v3ObstacleRotations[19][19] = new Vector3(0,0,0);
		v3ObstaclePositions[19][20] = new Vector3(269,34,3);
		v3ObstacleRotations[19][20] = new Vector3(0,0,0);

		iObstacleOrder[19][21] = (int)Obstacles.MidRamp;
		v3ObstaclePositions[19][21] = new Vector3(203,-38,0);
		v3ObstacleRotations[19][21] = new Vector3(0,0,0);

		iObstacleOrder[19][22] = (int)Obstacles.NormalRampL_End;
		v3ObstaclePositions[19][22] = new Vector3(-42,-1,0);
		v3ObstacleRotations[19][22] = new Vector3(0,0,0);

		iObstacleOrder[19][23] = (int)Obstacles.NormalRampL_Start;
		v3ObstaclePositions[19][23] = new Vector3(23,-0.84f,0);
		v3ObstacleRotations[19][23] = new Vector3(0,0,0);

		// The position and rotation writes for these two slots come in mixed order, but each index
		// still receives both.
		iObstacleOrder[19][24] = iObstacleOrder[19][25] = (int)Obstacles.MidRamp_Straight;
		v3ObstaclePositions[19][24] = new Vector3(328,-3,0);
		v3ObstacleRotations[19][25] = new Vector3(0,0,0);
		v3ObstacleRotations[19][24] = new Vector3(0,0,0);
		v3ObstaclePositions[19][25] = new Vector3(376.5f,-3,0);

		iObstacleOrder[19][26] = (int)Obstacles.RampRing;
		v3ObstaclePositions[19][26] = new Vector3(-74.9f,24,0);
		v3ObstacleRotations[19][26] = new Vector3(0,0,-5);

		iObstacleOrder[19][27] = iObstacleOrder[19][28] = iObstacleOrder[19][29] = (int)Obstacles.Star;
		v3ObstaclePositions[19][27] = new Vector3(-63,10.85f,0);
		v3ObstaclePositions[19][28] = new Vector3(97,18,0);
		v3ObstaclePositions[19][29] = new Vector3(256,87,0);
		v3ObstacleRotations[19][27] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[19][28] = new Vector3(0,Random.Range(0,179),0);
		v3ObstacleRotations[19][29] = new Vector3(0,Random.Range(0,179),0);
	}


	/// <summary>
	/// Places the given level. SetupRamps first resets ramps, rider and camera. Then each slot
	/// takes the next free pool object of its type, moves it to the slot's position and rotation,
	/// and enables it. Every counter should be 0 on entry, which holds when the previously placed
	/// level was removed with DeactivateObstacles. Indexing iObstacleOrder throws for a level
	/// outside 0 to 19, after SetupRamps has already run.
	/// </summary>
	void SetupLevel(int level){
		SetupRamps(level);

		// Slot order only decides which pool index each slot receives, because different types
		// never share a counter.
		for(int i = 0; i < iObstacleOrder[level].Length; i++){
			int iType = iObstacleOrder[level][i];
			// The slot used is the count of objects of this type already placed, so a level with
			// three Star entries takes pool slots 0, 1 and 2. Each type's pool, sized by
			// iObstaclesCount, must hold at least as many objects as any one level uses of that
			// type, or this index runs past the end.
			goObstacles[iType][iActiveObstacleCount[iType]].transform.position = v3ObstaclePositions[level][i];
			goObstacles[iType][iActiveObstacleCount[iType]].transform.eulerAngles = v3ObstacleRotations[level][i];
			goObstacles[iType][iActiveObstacleCount[iType]].SetActive(true);
			// Advancing the counter after placing makes the next slot of the same type take the
			// following pool object.
			iActiveObstacleCount[iType]++;
		}
	}

	/// <summary>
	/// Undoes SetupLevel. For each slot it lowers the type's counter first, then disables the
	/// object at the new value. For level 0, whose Stars took pool objects 0, 1 and 2, the three
	/// Star slots disable objects 2, 1 and 0 and leave the Star counter at 0. Disabled objects keep
	/// their last position. It must be given the level SetupLevel last placed; with any other level
	/// the counters no longer match the objects in use.
	/// </summary>
	void DeactivateObstacles(int level){
		for(int i = 0; i < iObstacleOrder[level].Length; i++){
			int iType = iObstacleOrder[level][i];
			iActiveObstacleCount[iType] -= 1;
			goObstacles[iType][iActiveObstacleCount[iType]].SetActive(false);
		}
	}

	/// <summary>
	/// Resets everything that is not pooled before a level's obstacles are placed. It hides both
	/// ramps, restarts the finish barrel, restores MidRamp children and replaces the rider. It then
	/// applies the level's case for ramps, finish point, rider start, landing zone and camera, and
	/// finally hands the camera rig its path.
	/// </summary>
	void SetupRamps(int levelNum){
		// Both ramps are hidden first. Only the Activate calls in the matching case show them
		// again, so a level number without a case leaves them hidden.
		goRampNormalStart.SetActive(false);
		goRampNormalEnd.SetActive(false);

		// If the barrel was active, turning it off and back on makes Unity call OnDisable and then
		// OnEnable on its scripts.
		finishBarrel.SetActive(false);
		finishBarrel.SetActive(true);

		for(int i = 0; i < goObstacles[(int)Obstacles.MidRamp].Length; i++){
			// Child 0 of every MidRamp pool object is turned back on, including objects not used by
			// this level, so any child hidden in an earlier attempt reappears.
			goObstacles[(int)Obstacles.MidRamp][i].transform.GetChild(0).gameObject.SetActive(true);
		}

		// Static flag on CameraLust, cleared here before SetPath is called at the end of this
		// method.
		CameraLust.bReady = false;

		// Unity destroys the old rider at the end of the frame, so for the rest of this frame the
		// old and new instances both exist.
		Destroy(goPlayer);
		// A negative selection falls back to rider 0. A value at or beyond player.Length throws.
		if(CakeFactory.iSelectedRider >= 0){
			goPlayer = Instantiate(player[CakeFactory.iSelectedRider],player[CakeFactory.iSelectedRider].transform.position,player[CakeFactory.iSelectedRider].transform.rotation) as GameObject;
		}else{
			goPlayer = Instantiate(player[0],player[0].transform.position,player[0].transform.rotation) as GameObject;
		}
		// tTruck must be refreshed here because each case below sets its position and SetPath
		// reads it.
		tTruck = goPlayer.transform;
		Motorcycle_Controller.isControllable = false;
		cakeFactory.ResetStarsAndStuff();

		// Each case sets, in order: the start ramp (variant, position, scale), the end ramp, the
		// finish point, the rider start, the landing zone, and the camera position, which is also
		// stored in CameraTarget.v3InitialPosition.
		switch(levelNum){
		case 0:
			ActivateNormalRampStart(0,new Vector3(-48,0,0),new Vector3(1,1.1f,0.75f));
			ActivateNormalRampEnd(0,new Vector3(4.8f,-0.08f,0),new Vector3(1,1.4f,1));
			tFinishPoint.position = new Vector3(60,0,0);
			tTruck.position = new Vector3(-80,2,0);
			SetPerfectLanding(new Vector3(2.3f,1.8f,0),-20,7.5f);
			// tv3 is declared in case 0 and reused by the later cases, since all cases share the
			// switch block's scope. Each case assigns it before use.
			Vector3 tv3 = new Vector3(-80,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 1:
			ActivateNormalRampStart(0,new Vector3(-48.5f,-0.04f,0),new Vector3(1,1.25f,1));
			ActivateNormalRampEnd(0,new Vector3(11.1f,-0.08f,0),new Vector3(1,1.45f,1));
			tFinishPoint.position = new Vector3(60,0,0);
			tTruck.position = new Vector3(-110,1.85f,0);
			SetPerfectLanding(new Vector3(8.3f,1.8f,0),-20,7.5f);
			tv3 = new Vector3(-80,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 2:
			ActivateNormalRampStart(0,new Vector3(-48.5f,-0.05f,0),new Vector3(1,1.3f,1));
			ActivateNormalRampEnd(0,new Vector3(11,-0.09f,0),new Vector3(1,1.57f,1));
			tFinishPoint.position = new Vector3(62,0,0);
			tTruck.position = new Vector3(-95,1.85f,0);
			SetPerfectLanding(new Vector3(8.3f,2.1f,0),-20,7.5f);
			tv3 = new Vector3(-80,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 3:
			ActivateNormalRampStart(0,new Vector3(-54,-0.4f,0),new Vector3(1,1.4f,0.985f));
			ActivateNormalRampEnd(0,new Vector3(5,-0.1f,0),new Vector3(1,1.85f,1));
			tFinishPoint.position = new Vector3(45,0,0);
			tTruck.position = new Vector3(-96,1.85f,0);
			SetPerfectLanding(new Vector3(0.9f,2.3f,0),-18,10);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 4:
			ActivateNormalRampStart(0,new Vector3(-66,-0.25f,0),new Vector3(1,2.2f,1.2f));
			ActivateNormalRampEnd(0,new Vector3(-7,-0.255f,0),new Vector3(1,2.2f,1.2f));
			tFinishPoint.position = new Vector3(40,0,0);
			tTruck.position = new Vector3(-110,1.85f,0);
			SetPerfectLanding(new Vector3(-8.2f,3,0),-21,10);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 5:
			ActivateNormalRampStart(0,new Vector3(-32,-0.2f,0),new Vector3(1,2.1f,1.2f));
			ActivateNormalRampEnd(0,new Vector3(32,-0.2f,0),new Vector3(1,2f,1.2f));
			tFinishPoint.position = new Vector3(90,0,0);
			tTruck.position = new Vector3(-94,1.85f,0);
			SetPerfectLanding(new Vector3(31,2.6f,0),-19,11);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 6:
			ActivateNormalRampStart(0,new Vector3(-45,-0.26f,0),new Vector3(1,2.35f,1.2f));
			ActivateNormalRampEnd(0,new Vector3(26,-0.26f,0),new Vector3(1,2.35f,1.2f));
			tFinishPoint.position = new Vector3(90,0,0);
			tTruck.position = new Vector3(-124,1.85f,0);
			SetPerfectLanding(new Vector3(25,3,0),-21,11);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 7:
			ActivateNormalRampStart(1,new Vector3(-60,-0.17f,0),new Vector3(1,1.8f,1.2f));
			ActivateNormalRampEnd(1,new Vector3(32,-0.16f,0),new Vector3(1,1.65f,1.2f));
			tFinishPoint.position = new Vector3(90,0,0);
			tTruck.position = new Vector3(-119,1.85f,0);
			SetPerfectLanding(new Vector3(23,5.5f,0),-25,14);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 8:
			ActivateNormalRampStart(2,new Vector3(-51,-0.33f,0),new Vector3(1,2,3));
			ActivateNormalRampEnd(1,new Vector3(42,0.2f,0),new Vector3(1,1.2f,0.9f));
			tFinishPoint.position = new Vector3(100,0,0);
			tTruck.position = new Vector3(-108,1.85f,0);
			SetPerfectLanding(new Vector3(34,4,0),-25,12);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 9:
			ActivateNormalRampStart(1,new Vector3(10,-0.05f,0),new Vector3(1,1.25f,1));
			ActivateNormalRampEnd(1,new Vector3(100,-0.05f,0),new Vector3(1,1.25f,1f));
			tFinishPoint.position = new Vector3(150,0,0);
			tTruck.position = new Vector3(-56,1.85f,0);
			SetPerfectLanding(new Vector3(91.5f,4.17f,0),-24,12);
			tv3 = new Vector3(-90,8,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 10:
			ActivateNormalRampStart(0,new Vector3(-65,-0.34f,0),new Vector3(1,3,1));
			ActivateNormalRampEnd(1,new Vector3(137,-1,0),new Vector3(1,1.5f,2));
			tFinishPoint.position = new Vector3(222,0,0);
			tTruck.position = new Vector3(-103,1.85f,0);
			SetPerfectLanding(new Vector3(125,4.9f,0),-16,15);
			tv3 = new Vector3(-125,17,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 11:
			ActivateNormalRampStart(1,new Vector3(-75,-0.05f,0),new Vector3(1,1.1f,1));
			ActivateNormalRampEnd(1,new Vector3(99,-0.1f,0),new Vector3(1,1.5f,2.5f));
			tFinishPoint.position = new Vector3(215,0,0);
			tTruck.position = new Vector3(-128,1.85f,0);
			SetPerfectLanding(new Vector3(82,6.3f,0),-14,13);
			tv3 = new Vector3(-125,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 12:
			ActivateNormalRampStart(1,new Vector3(-75,-0.15f,0),new Vector3(1,2f,1.2f));
			ActivateNormalRampEnd(0,new Vector3(250,-0.1f,0),new Vector3(1,2,3));
			tFinishPoint.position = new Vector3(350,0,0);
			tTruck.position = new Vector3(-128,1.85f,0);
			SetPerfectLanding(new Vector3(94.5f,12.4f,0),-28,17);
			tv3 = new Vector3(-125,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 13:
			ActivateNormalRampStart(1,new Vector3(-75,-0.15f,0),new Vector3(1,1.3f,1.2f));
			ActivateNormalRampEnd(1,new Vector3(179,-0.4f,0),new Vector3(1,4,3));
			tFinishPoint.position = new Vector3(305,0,0);
			tTruck.position = new Vector3(-128,1.85f,0);
			SetPerfectLanding(new Vector3(162,16,0),-25,25);
			tv3 = new Vector3(-125,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 14:
			ActivateNormalRampStart(2,new Vector3(-5,-0.6f,0),new Vector3(1,3.5f,4));
			ActivateNormalRampEnd(0,new Vector3(76,44.5f,0),new Vector3(1,1,1));
			tFinishPoint.position = new Vector3(96,52.18f,0);
			tTruck.position = new Vector3(-104,1.85f,0);
			SetPerfectLanding(new Vector3(54,52.18f,0),0,12);
			tv3 = new Vector3(-102,18,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 15:
			ActivateNormalRampStart(2,new Vector3(-30,-0.5f,0),new Vector3(1,3,4));
			ActivateNormalRampEnd(1,new Vector3(182,-0.65f,0),new Vector3(1,2.5f,3));
			tFinishPoint.position = new Vector3(295,0,0);
			tTruck.position = new Vector3(-117,1.85f,0);
			SetPerfectLanding(new Vector3(165,9.5f,0),-17,20);
			tv3 = new Vector3(-102,18,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 16:
			ActivateNormalRampStart(1,new Vector3(-75,-0.1f,0),new Vector3(1,1.1f,1));
			ActivateNormalRampEnd(0,new Vector3(193,35,0),new Vector3(1,1,1));
			tFinishPoint.position = new Vector3(260,45.6f,0);
			tTruck.position = new Vector3(-128,1.85f,0);
			SetPerfectLanding(new Vector3(191,45.5f,0),0,22);
			tv3 = new Vector3(-125,1,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 17:
			ActivateNormalRampStart(1,new Vector3(-89,49,0),new Vector3(1,1,1));
			ActivateNormalRampEnd(1,new Vector3(217,-0.1f,0),new Vector3(1,3.1f,3.1f));
			tFinishPoint.position = new Vector3(340,0,0);
			tTruck.position = new Vector3(-105,65.5f,0);
			SetPerfectLanding(new Vector3(183,13.5f,0),-22,22);
			tv3 = new Vector3(-108,21,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 18:
			ActivateNormalRampStart(1,new Vector3(-102,25,0),new Vector3(1,1,1));
			ActivateNormalRampEnd(1,new Vector3(225,29,0),new Vector3(1,1,1));
			tFinishPoint.position = new Vector3(285,43.2f,0);
			tTruck.position = new Vector3(-125,48,0);
			SetPerfectLanding(new Vector3(215,43,0),0,22);
			tv3 = new Vector3(-117,22,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		case 19:
			ActivateNormalRampStart(2,new Vector3(-75,-0.25f,0),new Vector3(1,2,1.5f));
			ActivateNormalRampEnd(1,new Vector3(298,70,0),new Vector3(1,1,1));
			tFinishPoint.position = new Vector3(315,86.2f,0);
			tTruck.position = new Vector3(-128,1.85f,0);
			SetPerfectLanding(new Vector3(282,86.4f,0),0,24);
			tv3 = new Vector3(-129,27,-7);
			tMainCamera.position = tv3;
			CameraTarget.v3InitialPosition = tv3;
			break;
		}

		// Runs after the switch so that CameraLust receives the rider's start position for this
		// level. The main camera then follows the CameraLust object rather than the rider.
		tMainCamera.GetComponent<SmoothFollow>().target = tCameraLust;
		tCameraLust.GetComponent<CameraLust>().SetPath(levelNum,tTruck.position);
	}

	/// <summary>
	/// Shows the start ramp at the given position using one of three child objects: extensions 0
	/// picks Ramp_Main, 1 picks Ramp_Ext1, and any other value picks Ramp_Ext2. Only the chosen
	/// child is scaled and enabled; the other two are disabled. Each named child must exist, since
	/// FindChild returns null for a missing name and the next member access then throws.
	/// </summary>
	void ActivateNormalRampStart(int extensions, Vector3 position, Vector3 scale){
		goRampNormalStart.SetActive(true);
		// ColliderCam is re-enabled on every call, so it is active again at the start of each
		// attempt.
		goRampNormalStart.transform.FindChild("ColliderCam").gameObject.SetActive(true);
		goRampNormalStart.transform.position = position;
		if(extensions == 0){
			goRampNormalStart.transform.FindChild("Ramp_Main").localScale = scale;
			goRampNormalStart.transform.FindChild("Ramp_Main").gameObject.SetActive(true);
			goRampNormalStart.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild("ColliderCam").transform.localPosition = new Vector3(5,0,0);
			// The fire cylinders' base offset is raised by twice the ramp's Y scale. Level 0
			// passes scale.y = 1.1, giving a local y of 1.3 + 2.2 = 3.5.
			goRampNormalStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3(7.6f,1.3f,1.55f) + new Vector3(0,scale.y*2,0);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3(7.6f,1.3f,-1.55f) + new Vector3(0,scale.y*2,0);
		}else if(extensions == 1){
			goRampNormalStart.transform.FindChild("Ramp_Ext1").localScale = scale;
			goRampNormalStart.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild("Ramp_Ext1").gameObject.SetActive(true);
			goRampNormalStart.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			// The Ext1 variant uses a larger base offset. With level 7's scale.y of 1.8, the fire
			// cylinders sit at local y = 4.2 + 3.6 = 7.8 and ColliderCam at local x = 14.5.
			goRampNormalStart.transform.FindChild("ColliderCam").transform.localPosition = new Vector3(14.5f,0,0);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3(15.7f,4.2f,1.55f) + new Vector3(0,scale.y*2,0);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3(15.7f,4.2f,-1.55f) + new Vector3(0,scale.y*2,0);
		}else{
			goRampNormalStart.transform.FindChild("Ramp_Ext2").localScale = scale;
			goRampNormalStart.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampNormalStart.transform.FindChild("Ramp_Ext2").gameObject.SetActive(true);
			// Ext2 uses the same ColliderCam and fire cylinder offsets as Ramp_Main; only the
			// enabled child differs.
			goRampNormalStart.transform.FindChild("ColliderCam").transform.localPosition = new Vector3(5,0,0);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3(7.6f,1.3f,1.55f) + new Vector3(0,scale.y*2,0);
			goRampNormalStart.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3(7.6f,1.3f,-1.55f) + new Vector3(0,scale.y*2,0);
		}
	}

	/// <summary>
	/// Applies the same selection and offsets as ActivateNormalRampStart to the end ramp instance.
	/// Because that instance was turned 180 degrees about Y at creation, the same local offsets
	/// come out mirrored in world X and Z.
	/// </summary>
	void ActivateNormalRampEnd(int extensions, Vector3 position, Vector3 scale){
		goRampNormalEnd.SetActive(true);
		goRampNormalEnd.transform.FindChild("ColliderCam").gameObject.SetActive(true);
		goRampNormalEnd.transform.position = position;
		if(extensions == 0){
			goRampNormalEnd.transform.FindChild("Ramp_Main").localScale = scale;
			goRampNormalEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("ColliderCam").transform.localPosition = new Vector3(5,0,0);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3(7.6f,1.3f,1.55f) + new Vector3(0,scale.y*2,0);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3(7.6f,1.3f,-1.55f) + new Vector3(0,scale.y*2,0);
		}else if(extensions == 1){
			// Level 13 passes extensions 1 with scale (1, 4, 3), so the end ramp's fire cylinders
			// sit at local y = 4.2 + 8 = 12.2.
			goRampNormalEnd.transform.FindChild("Ramp_Ext1").localScale = scale;
			goRampNormalEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("Ramp_Ext1").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild("Ramp_Ext2").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("ColliderCam").transform.localPosition = new Vector3(14.5f,0,0);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3(15.7f,4.2f,1.55f) + new Vector3(0,scale.y*2,0);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3(15.7f,4.2f,-1.55f) + new Vector3(0,scale.y*2,0);
		}else{
			goRampNormalEnd.transform.FindChild("Ramp_Ext2").localScale = scale;
			goRampNormalEnd.transform.FindChild("Ramp_Main").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("Ramp_Ext1").gameObject.SetActive(false);
			goRampNormalEnd.transform.FindChild("Ramp_Ext2").gameObject.SetActive(true);
			goRampNormalEnd.transform.FindChild("ColliderCam").transform.localPosition = new Vector3(5,0,0);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_L").transform.localPosition = new Vector3(7.6f,1.3f,1.55f) + new Vector3(0,scale.y*2,0);
			goRampNormalEnd.transform.FindChild("Fire_Cylinder_R").transform.localPosition = new Vector3(7.6f,1.3f,-1.55f) + new Vector3(0,scale.y*2,0);
		}
	}

	/// <summary>
	/// Enables the landing zone, moves it to the given position and tilts it by rot degrees about
	/// Z. It stretches the zone to scale along X, with Y fixed at 1 and Z at 5. Level 0 passes
	/// (2.3, 1.8, 0), -20 and 7.5, giving a zone 7.5 units long tilted -20 degrees.
	/// </summary>
	void SetPerfectLanding(Vector3 position, float rot, float scale){
		goPerfectLand.SetActive(true);
		goPerfectLand.transform.position = position;
		// Local angles and scale equal world values here because the zone was instantiated without
		// a parent.
		goPerfectLand.transform.localEulerAngles = new Vector3(0,0,rot);
		goPerfectLand.transform.localScale = new Vector3(scale,1,5);
	}

	/// <summary>
	/// Public entry point for switching levels. It removes the previously placed layout and places
	/// CakeFactory.iCurrentLevel. It then clears crash flags, updates the level label, and resets
	/// touch input and fireworks. A negative iPreviousLevel means nothing is placed yet, so the
	/// first call skips removal.
	/// </summary>
	public void LoadLevel(){
		if(CakeFactory.iPreviousLevel >= 0){
			DeactivateObstacles(CakeFactory.iPreviousLevel);
		}
		SetupLevel(CakeFactory.iCurrentLevel);
		// Recording the level here is what lets the next LoadLevel remove exactly this layout. It
		// also lets Update's reset branch, which removes iCurrentLevel, match it.
		CakeFactory.iPreviousLevel = CakeFactory.iCurrentLevel;
		Motorcycle_Controller.crash = false;
		Motorcycle_Controller.crashed = false;

		// Level numbers are shown one-based and padded to two digits. Index 4 shows "05", and
		// index 9 shows "10" through the else branch.
		if(CakeFactory.iCurrentLevel < 9){
			cakeFactory.currentLevelDisplay.text = "0" + (CakeFactory.iCurrentLevel+1).ToString();
		}else{
			cakeFactory.currentLevelDisplay.text = (CakeFactory.iCurrentLevel+1).ToString();
		}
		touchZone.ResetAll();
		fireworksStarter.StopFireworks();

		// Instructions are requested only for the first level (index 0).
		if(CakeFactory.iCurrentLevel == 0){
			touchZone.LevelInstructions();
		}
	}

	/// <summary>
	/// Stores the speed for the given bike from the inspector table. An index outside iBikeSpeed
	/// throws IndexOutOfRangeException.
	/// </summary>
	public void SetTruckSpeed(int bikeNum){
		iCurrentBikeSpeed = iBikeSpeed[bikeNum];
	}
}
