/*
 * Drives the player's bike. Update turns touch-zone flags and keyboard or joystick input into the
 * accelerate, brake, left and right booleans, scores flips and stunts, ends the level at the
 * finish, and tears the bike apart on a crash. It also sends a barrel after a rider who stands
 * still too long. FixedUpdate turns those booleans into torque, drag and forces on the
 * rigidbodies, and casts a ray from the rear wheel to set inAir, which Update reads for stunts.
 * Start must run first to look up the objects tagged Cake, GameController and Sound. Start leaves
 * isControllable false, and in this file only the isReady branch of Update turns it back on.
 */
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
	private PlayerPrefsData playerPrefsData;
	private TouchZone touchZone;
	private CakeFactory cakeFactory;
	private SoundControl soundControl;
	/// <summary>
	/// Static, so every instance and any other class share one copy; Start resets crash, crashed
	/// and isControllable for each new bike.
	/// </summary>
	public static bool isControllable = true, crash, crashed, isReady;

	public Rigidbody body;
	/// <summary>
	/// speed scales the rear-wheel impulse, caps both wheels' maxAngularVelocity and divides the
	/// engine pitch formula.
	/// </summary>
	public float speed = 60, groundedWeightFactor = 20, inAirRotationSpeed = 10, wheelieStrength = 15;
	public Transform frontFork, frontWheel, rearFork, rearWheel;

	/// <summary>
	/// Raycast result, filled by FixedUpdate's ground check each physics step while the bike is
	/// controllable.
	/// </summary>
	RaycastHit hit;
	/// <summary>
	/// inAir is true when the rear-wheel ray misses, or when it hits only a Star, CameraChange,
	/// DustArea or Ladder object.
	/// </summary>
	bool onGround, inAir;

	// Sound
	AudioSource audioSource;

	/// <summary>
	/// Engine pitch written to audioSource each frame; a per-frame decay keeps it within 0.5 to
	/// 1.8.
	/// </summary>
	float pitch;

	Vector3 tempPosition;
	float smooth;
	/// <summary>
	/// flip is armed while the body's z angle is in the 210 to 220 window, and cleared once a flip
	/// is scored.
	/// </summary>
	bool flip, accelerate, brake, left, right;
	bool bLeftAnimated, bRightAnimated;
	bool bChrist, bChristAnimated, bSuperman, bSupermanAnimated, bSideKick, bSideKickAnimated;
	/// <summary>
	/// True from a stunt trigger until it pays out, the rider lands, or control is lost; while set,
	/// no new stunt starts and the input pitch update is skipped.
	/// </summary>
	bool bStuntOn;

	void Start()
	{
		// Seconds of near-standstill allowed before the barrel is launched at the rider.
		killTimer = 5f;
		playerPrefsData = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<PlayerPrefsData>();
		cakeFactory = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<CakeFactory>();
		touchZone = GameObject.FindGameObjectWithTag( "GameController" ).GetComponent<TouchZone>();
		soundControl = GameObject.FindGameObjectWithTag( "Sound" ).GetComponent<SoundControl>();

		// Hide TailLight
		tailLight.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(tailLight.GetComponent("Halo"), false, null);
		crash = false;
		crashed = false;
		// These statics outlive the previous bike, so they are cleared here before play.
		isControllable = true;

		// Set the camera target
		tCameraTarget = body.transform.FindChild( "CameraTarget" );

		// Bike Colliders ignore collision with themselves
		Physics.IgnoreCollision( frontWheel.GetComponent<Collider>(), body.GetComponent<Collider>() );
		// Both wheels ignore the body collider, so the bike's parts do not push against each
		// other.
		Physics.IgnoreCollision( rearWheel.GetComponent<Collider>(), body.GetComponent<Collider>() );

		// Bike ignores collision with ragdolls
		Physics.IgnoreLayerCollision( LayerMask.NameToLayer( "Motorcycle" ), LayerMask.NameToLayer( "Ragdoll" ), true );
		// Motorcycle-layer objects ignore ragdolls and each other.
		Physics.IgnoreLayerCollision( LayerMask.NameToLayer( "Motorcycle" ), LayerMask.NameToLayer( "Motorcycle" ), true );

		// Set Audio
		audioSource = soundControl.bikeSounds[( int )BikeSounds.BikeMove];

		// Limit Wheel roations
		rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;
		// With the default speed of 60, each wheel can spin at no more than 60 radians per second.
		frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;

		// Control stays off until Update sees isReady and an accelerate input.
		isControllable = false;

		CollisionSound.bPlaySound = true;
	}

	void Update()
	{
		// Z slows time to 0.2 and X restores normal speed.
		if( Input.GetKeyUp(KeyCode.Z) )
		{
			Time.timeScale = 0.2f;
		}

		if( Input.GetKeyUp(KeyCode.X) )
		{
			Time.timeScale = 1f;
		}

		if( cakeFactory.GetFinishStatus() )
		{
			// velocity.x under 0.1 also holds when rolling backwards, so a reversing bike past the
			// finish counts as stopped.
			if( body.velocity.x < 0.1f && !CakeFactory.bLevelFail )
			{
				isControllable = false;

				if( CakeFactory.bBonus )
				{
					cakeFactory.ActivatePopup( (int)Popups.BonusStop );
					cakeFactory.IncrementCurrentScore( 1000 );
					cakeFactory.IncrementCurrentMoney( 200 );
				}

				cakeFactory.CheckStarConditions();
				GameObject.FindGameObjectWithTag( "GameController" ).GetComponent<TouchZone>().DisplayLevelComplete();

				// Play Cheer
                soundControl.otherSounds[( int )OtherSounds.Cheer].volume = SoundControl.fSoundLevel;
				GameObject.FindGameObjectWithTag( "Sound" ).GetComponent<SoundControl>().Play_OtherSounds( ( int )OtherSounds.Cheer );
				soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
				soundControl.Stop_BikeSounds((int)BikeSounds.BikeLeave);
				soundControl.Stop_BikeSounds((int)BikeSounds.Brake);
			}
		}

		if( isControllable )
		{
			// Trigger Stunts
			if( !bStuntOn && isControllable )
			{
				// Stunts are checked in the order 1, 2, 3; all three touch flags are cleared so
				// one tap starts only one stunt.
				if( touchZone.bStunt1 || Input.GetKeyDown( KeyCode.Keypad1 ) )
				{
					bStuntOn = true;
					StartCoroutine( StuntAnimation( "ChristIn", "ChristOut", 1 ) );
					touchZone.bStunt1 = touchZone.bStunt2 = touchZone.bStunt3 = false;
				}

				else if( touchZone.bStunt2 || Input.GetKeyDown( KeyCode.Keypad2 ) )
				{
					bStuntOn = true;
					StartCoroutine( StuntAnimation( "SupermanIn", "SupermanOut", 2 ) );
					touchZone.bStunt1 = touchZone.bStunt2 = touchZone.bStunt3 = false;
				}

				else if( touchZone.bStunt3 || Input.GetKeyDown( KeyCode.Keypad3 ) )
				{
					bStuntOn = true;
					StartCoroutine( StuntAnimation( "SideKickIn", "SideKickOut", 3 ) );
					touchZone.bStunt1 = touchZone.bStunt2 = touchZone.bStunt3 = false;
				}
			}

			// Additional Unity setup for Player Controls
			if( touchZone.bFlipFront || Input.GetAxisRaw( "Horizontal" ) > 0 )
			{
				right = true;
			}

			else
			{
				right = false;
			}

			if( touchZone.bFlipBack || Input.GetAxisRaw( "Horizontal" ) < 0 )
			{
				left = true;
			}

			else
			{
				left = false;
			}

			if( touchZone.bAccelerate || Input.GetAxisRaw( "Vertical" ) > 0 || Input.GetKey(KeyCode.Joystick1Button2) )
			{
				accelerate = true;
			}

			else
			{
				accelerate = false;
			}

			if( touchZone.bBrake || Input.GetAxisRaw( "Vertical" ) < 0 || Input.GetKey(KeyCode.Joystick1Button1) )
			{
				brake = true;
			}

			else
			{
				brake = false;
			}
		}

		else
		if( isReady && !cakeFactory.GetFinishStatus() )
		{
			// Slide Bike into position
			if( touchZone.bAccelerate || Input.GetAxisRaw( "Vertical" ) > 0 || Input.GetKey(KeyCode.Joystick1Button2) )
			{
				// The first accelerate input after the bike is ready hands control to the player
				// and resets the camera; clearing isReady makes this run once.
				isControllable = true;
				tCameraTarget.GetComponent<CameraTarget>().SetInitialCamera();
				CameraLust.bReady = false;
				isReady = false;
			}
		}

		if( isControllable )
		{
			// Arms a flip when the body's z angle is strictly between 210 and 220 degrees.
			if( body.rotation.eulerAngles.z > 210 )
			{
				if( body.rotation.eulerAngles.z < 220 )
				{
					flip = true;
				}
			}
		}

		if( isControllable )
		{
			// After arming, passing above 320 scores a back flip: for example 215 then 325 gives
			// 100 points and the BackFlip popup.
			if( body.rotation.eulerAngles.z > 320 && flip )
			{
				flip = false;
				cakeFactory.IncrementCurrentScore( 100 );
				cakeFactory.ActivatePopup( (int)Popups.BackFlip );
			}
		}

		if( isControllable )
		{
			// Dropping below 30 after arming scores a front flip instead; clearing flip stops a
			// second score until the window is crossed again.
			if( body.rotation.eulerAngles.z < 30 && flip )
			{
				flip = false;
				cakeFactory.IncrementCurrentScore( 100 );
				cakeFactory.ActivatePopup( (int)Popups.FrontFlip );
			}
		}

		if( !bStuntOn )
		{
			if( left && !bLeftAnimated )
			{
				bLeftAnimated = true;
			}

			else if( !left && bLeftAnimated )
			{
				bLeftAnimated = false;
			}

			if( right && !bRightAnimated )
			{
				bRightAnimated = true;
			}

			else if( !right && bRightAnimated )
			{
				bRightAnimated = false;
			}

			if( accelerate )
			{
				// For example, an angular velocity of magnitude 30 gives 900 / 60 = 15, times 0.02
				// s is 0.3, plus 0.8 is 1.1, the upper clamp.
				pitch = ( rearWheel.GetComponent<Rigidbody>().angularVelocity.sqrMagnitude / speed );
				pitch *= Time.deltaTime;
				pitch = Mathf.Clamp( ( pitch + 0.8f ), 0.95f, 1.1f );
			}

			else
			{
				// Without throttle, the pitch falls by deltaTime toward 0.95.
				pitch = Mathf.Clamp( ( pitch - Time.deltaTime ), 0.95f, 1.1f );
			}
		}

		// crashed keeps this block to a single run per crash.
		if( crash && !crashed )
		{
			// Marks the barrel as the cause when it was chasing the rider at the moment of the
			// crash.
			if( killPlayer ) killedPlayer = true;
			soundControl.otherSounds[(int)OtherSounds.Crash].volume = SoundControl.fSoundLevel;
			soundControl.Play_OtherSounds( (int)OtherSounds.Crash );
			body.constraints = RigidbodyConstraints.None;
			frontFork.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			rearFork.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			// Removing every constraint lets the body, forks and wheels fall freely before the
			// bike is blown apart.
			rearWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			isControllable = false;
			crashed = true;
			// The fail screen is skipped when the level is already complete or the barrel finish
			// flag is set.
			if( !RiderEventTrigger.bFinishBarrel && !CakeFactory.bLevelComplete )
			{
				GameObject.FindGameObjectWithTag( "GameController" ).GetComponent<TouchZone>().DisplayLevelFailed();
			}

			if( !BreakBike.bBarrelExplode )
			{
				// Uses a point one unit below the body, unless a barrel explosion has already
				// chosen the position.
				BreakBike.explosionPosition = body.position - new Vector3( 0, 1, 0 );
			}

			body.GetComponent<BreakBike>().ExplodeBike();
			exhaust.SetActive( false );
			soundControl.Stop_BikeSounds((int)BikeSounds.BikeMove);
			soundControl.Stop_BikeSounds((int)BikeSounds.BikeLeave);
			soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);

			// Incase player has already crashed, destroy the barrel before it hits him
			if( !killedPlayer && barrel.GetComponent<Rigidbody>() )
			{
				Destroy( barrel );
			}
		}

		// Runs every frame after the update above, so the 1.1 from the example becomes 1.06 at
		// 0.02 s per frame.
		pitch = Mathf.Clamp( ( pitch - (Time.deltaTime * 2)), 0.5f, 1.8f );
		audioSource.pitch = pitch;

		// A stunt still on while the rear wheel is grounded crashes the bike, including a stunt
		// started on the ground, since the trigger and this check run in the same frame.
		if( bStuntOn && !inAir )
		{
			bStuntOn = false;
			crash = true;
		}

		// Losing control cancels the stunt and clears any pending stunt taps.
		if( bStuntOn && !isControllable )
		{
			bStuntOn = false;
			touchZone.bStunt1 = touchZone.bStunt2 = touchZone.bStunt3 = false;
		}

		// Counts down only while controllable and with horizontal speed within ±0.5; starting at
		// 5, five seconds of such time in total launch the barrel.
		if( body.velocity.x >= -0.5f && body.velocity.x <= 0.5f && isControllable ) killTimer -= Time.deltaTime;

		// Set up barrel to follow player
		if( killPlayer && !crashed && !killedPlayer )
		{
			// Moves the barrel at most one unit per frame toward the bike body.
			barrel.transform.position = Vector3.MoveTowards( barrel.transform.position, body.transform.position, 1f );
		}

		else
		if( killTimer <= 0f && !killPlayer && !killedPlayer )
		{
			// Places the barrel 70 units ahead of and 50 above the body; killPlayer makes it chase
			// from the next frame.
			barrel.transform.position = body.transform.position + new Vector3( 70f, 50f, 0f );
			killPlayer = true;
		}
	}

	void FixedUpdate()
	{
		if( isControllable )
		{
			// Dummy var for changing the AddForceAtPosition as well as a rotation speed variable
			smooth = Mathf.Clamp( Time.deltaTime * body.velocity.sqrMagnitude * 2f, 0.3f, 1f );

			// Accelerate
			if( accelerate )
			{
				rearWheel.GetComponent<Rigidbody>().freezeRotation = false;
				// Impulse torque about negative z spins the rear wheel; with speed 60 and a 0.02 s
				// step that is 1.2 per step.
				rearWheel.GetComponent<Rigidbody>().AddTorque( new Vector3( 0f, 0f, -( speed * Time.deltaTime )), ForceMode.Impulse );
				soundControl.Play_BikeMove();
				soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
            }

			else
			{
                soundControl.Play_BikeLeave();
            }

			// Brake
			if( brake )
			{
				// Braking locks the rear wheel's rotation, and on the ground raises its drag to
				// 10.
				rearWheel.GetComponent<Rigidbody>().freezeRotation = true;
				if( !inAir )
				{
					rearWheel.GetComponent<Rigidbody>().drag = 10f;
				}
				DustEmitter.emitDust = true;
				// The tail light is switched through the Halo component's enabled property by
				// reflection.
				tailLight.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(tailLight.GetComponent("Halo"), true, null);
				if( !inAir )
				{
					// The brake sound plays only on the ground while moving forward faster than
					// 0.1.
					if( body.velocity.x > 0.1f )
					{
						soundControl.Play_BikeSounds((int)BikeSounds.Brake);
					}
				}
			}

			else
			{
				rearWheel.GetComponent<Rigidbody>().freezeRotation = false;
				// Coasting on the ground sets drag to 3; with throttle, or in the air, drag is 0.
				if( !accelerate && !inAir )
				{
					rearWheel.GetComponent<Rigidbody>().drag = 3f;
				}

				else
				{
					rearWheel.GetComponent<Rigidbody>().drag = 0f;
				}
				DustEmitter.emitDust = false;
				tailLight.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(tailLight.GetComponent("Halo"), false, null);
				soundControl.Stop_BikeSounds((int)BikeSounds.Brake);
			}

			// Flip
			if( left )
			{
				if( !inAir )
				{
					// With groundedWeightFactor 20 and a 0.02 s step, the torque is 40. The extra
					// lift goes to a point 0.5 below the front wheel and grows with device tilt
					// and squared speed.
					body.AddTorque( new Vector3( 0f, 0f, ( 1f * groundedWeightFactor * 100f * Time.deltaTime )));
					body.AddForceAtPosition( ( body.transform.up * Mathf.Abs( Input.acceleration.y ) * wheelieStrength * body.velocity.sqrMagnitude / 100 ), new Vector3( frontWheel.position.x , frontWheel.position.y - 0.5f , body.transform.position.z) );
				}

				else
				{
					// In the air, the default inAirRotationSpeed of 10 gives a torque of 20 per
					// 0.02 s step.
					body.AddTorque( new Vector3( 0f, 0f, ( 1f * inAirRotationSpeed * 100f * Time.deltaTime )));
				}
			}

			else
			if( right )
			{
				if( !inAir )
				{
					body.AddTorque( new Vector3( 0f, 0f, ( 1f * -groundedWeightFactor * 100f * Time.deltaTime )));
				}

				else
				{
					body.AddTorque( new Vector3( 0f, 0f, ( 1f * -inAirRotationSpeed * 100f * Time.deltaTime )));
				}
			}

			// Ground and Air check
			if( Physics.Raycast( rearWheel.position, -body.transform.up, out hit, ( rearWheel.GetComponent<Collider>().bounds.extents.y + 0.2f )))
			{
				if( hit.collider.tag == "Ground" )
				{
					onGround = true;
				}

				else
				{
					onGround = false;
				}

				if( hit.collider.tag != "Star" && hit.collider.tag != "CameraChange" && hit.collider.tag != "DustArea" && hit.collider.tag != "Ladder" )
				{
					inAir = false;
				}

				else
				{
					inAir = true;
					// Player not in contact with ground, implying he is midair
				}
			}

			else
			{
				onGround = false;
				inAir = true;
			}
		}
	}

	/// <summary>
	/// Plays the stunt on the rider and holds it. A stunt still on at its end, not ended by a landing
	/// or a crash, pays 100 and shows its popup: Christ, Superman or Sidekick for stunt 1, 2, 3.
	/// </summary>
	System.Collections.IEnumerator StuntAnimation( string stuntIn, string stuntOut, int stuntNum )
	{
		riderAnimation.Play( stuntIn );
		// WaitForSeconds uses scaled time, so with the Z slow-motion at 0.2 a one-second hold
		// lasts five real seconds.
		yield return new WaitForSeconds( fStuntHoldTime );
		riderAnimation.Play( stuntOut );

		// Landing or losing control during the hold clears bStuntOn in Update, so only a stunt
		// still airborne pays out.
		if( bStuntOn )
		{
			cakeFactory.IncrementCurrentScore( 100 );
			cakeFactory.ActivatePopup( (int)Popups.Christ + stuntNum - 1 );
			bStuntOn = false;
		}
	}

	/// <summary>
	/// The body's child named CameraTarget, found in Start; its CameraTarget component resets the
	/// camera when control starts.
	/// </summary>
	Transform tCameraTarget;
	bool bLevelEnd;
	public GameObject tailLight;
	public GameObject exhaust;
	/// <summary>
	/// Chases the rider after the standstill timer runs out; it is destroyed at a crash if it has a
	/// Rigidbody and was not the cause.
	/// </summary>
	public GameObject barrel;
	public Animation riderAnimation;
	public float fStuntHoldTime = 1f;
	float killTimer;
	/// <summary>
	/// killPlayer means the barrel is chasing; killedPlayer records that a crash happened during
	/// the chase, which stops both the chase and a relaunch.
	/// </summary>
	bool killPlayer, killedPlayer;
}
