/*
 * Drives the player's tank on every physics step. It reads the movement and aim axes from
 * CrossPlatformInputManager, moves the Rigidbody2D, turns the tank toward the aim, regenerates
 * health and fires while the Fire button is held. Firing picks one spawn method from the current
 * level band and the weapon flags, and each spawn method creates bullet prefabs at the gun's
 * muzzle children, copying speed, owner ID, damage and bullet health onto their FireTank. AddPoint
 * raises TotalPoint, runs the recursive CheckLevel and refreshes the UI, while UpdatePoint
 * recomputes the reward value Point on every step. The flags checkFire and checkAddHelthAuto are
 * cleared when their action runs and set again by coroutines after a delay, which is what limits
 * the fire rate and the healing rate.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using System.Collections.Generic;

public class MainTank : MonoBehaviour
{
	//healthbar
	public GameObject BlackBar;
	/// <summary>
	/// Both bars are shown only while Cur_Health is below Max_Health; FixedUpdate hides them again
	/// at full health.
	/// </summary>
	public GameObject GreenBar;

	//speed tank
	public float MovementSpeed;
	/// <summary>
	/// Taken in Start, which runs before the first FixedUpdate that writes its velocity.
	/// </summary>
	private Rigidbody2D mybody;
	/// <summary>
	/// Gate for one healing tick: FixedUpdate clears it after healing and WaitForAddPointAuto sets
	/// it again one second later.
	/// </summary>
	public bool checkAddHelthAuto;
	/// <summary>
	/// Gate for shooting: each shot clears it and WaitForCheckFire sets it again after
	/// changeSpeedInstantiateFire * Reload seconds.
	/// </summary>
	public bool checkFire;
	/// <summary>
	/// Default bullet prefab, used by every spawn method except the sniper family.
	/// </summary>
	public GameObject Fire;
	/// <summary>
	/// Upgrade panel that CheckLevel activates on a level-up when no gun choice is pending.
	/// </summary>
	public GameObject UpgradeTank;
	/// <summary>
	/// Receives ShowLevel on each level change and decreasePoint after each AddPoint.
	/// </summary>
	public GameObject UILevelPlayer;
	private GameObject fire;
	/// <summary>
	/// Raw movement axes for the current step; when zero, the velocity is left as it was.
	/// </summary>
	private Vector2 moveVec;
	/// <summary>
	/// Unit-length movement direction, kept from the last non-zero input.
	/// </summary>
	public Vector2 moveDirection;
	/// <summary>
	/// Bullet velocity built from the aim axes and BulletSpeed. It keeps its last value after the
	/// aim stick is released, and MainTankFire won't shoot while it is still zero.
	/// </summary>
	public Vector2 speedFire;
	/// <summary>
	/// Length of speedFire. Sniper-type guns multiply it further.
	/// </summary>
	public float BulletSpeed;

	/// <summary>
	/// Each point adds 5 to the health restored by a regeneration tick.
	/// </summary>
	public int HealthRegen = 0;
	/// <summary>
	/// Found by tag in Awake; AddPointEnemy and AddPointPlayer call AddPoint on its GameManager.
	/// </summary>
	private GameObject gameManager;
	/// <summary>
	/// Stamped on every bullet as FireTank.IDFire.
	/// </summary>
	public int IDPlayer = 0;
	/// <summary>
	/// Current level. The bands below 15, 15–29, 30–44 and 45 or more choose both the firing tree
	/// in MainTankFire and the reward formula in UpdatePoint.
	/// </summary>
	public int level;
	/// <summary>
	/// Reward value derived from TotalPoint and level by UpdatePoint on every step, and passed to
	/// GameManager when this tank is credited to a collider ID.
	/// </summary>
	public int Point;
	/// <summary>
	/// Base amount added to Point in every level band; Start also copies it into Point.
	/// </summary>
	public int FirstPoint = 0;
	/// <summary>
	/// Running score; only AddPoint changes it, and CheckLevel compares it against the level
	/// thresholds.
	/// </summary>
	public int TotalPoint;
	// thong so hien tai
	public float Max_Health;
	public float Cur_Health;
	/// <summary>
	/// Cooldown multiplier set by some spawn methods (0.4, 0.5, 0.6 or 2). Methods that don't
	/// assign it keep whatever value was set last.
	/// </summary>
	public float changeSpeedInstantiateFire;
	/// <summary>
	/// Second factor of the cooldown; for example, a multiplier of 2 with Reload 0.5 gives one
	/// sniper shot per second.
	/// </summary>
	public float Reload;
	/// <summary>
	/// Copied onto each bullet, or scaled and converted to int by the sniper methods.
	/// </summary>
	public int BulletDamage;
	/// <summary>
	/// Copied onto each bullet as HealthBullet; sniper shots add 100 or 200 to it.
	/// </summary>
	public float BulletHealth;
	public int BodyDamage;
	//gun
	public bool Twin = false;
	public bool Sniper = false;
	public bool MachineGun = false;
	public bool FlankGuard = false;

	/// <summary>
	/// Second-tier choices, read from level 30 and only under the first-tier flag whose branch
	/// tests them.
	/// </summary>
	public bool TripleShot = false;
	public bool QuadTank = false;
	public bool TwinFlank = false;
	public bool DoubleSniper = false;
	public bool BigSniper = false;
	public bool Destroyer = false;
	public bool Gunner = false;
	public bool TriAngle = false;

	/// <summary>
	/// Third-tier choices, read from level 45 and only under the second-tier flag whose branch
	/// tests them.
	/// </summary>
	public bool Triplet = false;
	public bool PentaShot = false;
	public bool OctoTank = false;
	public bool TripleTwin = false;
	public bool TripleSniper = false;
	public bool BigHunterSniper = false;
	public bool Destroyer3 = false;
	public bool Destroyer4 = false;
	public bool Fighter = false;
	public bool Booster = false;

	/// <summary>
	/// Its checkChoiceGun flag, when true, stops CheckLevel from opening the upgrade panel.
	/// </summary>
	public UIControl UI;
	public GameObject UIHealth;
	public GameObject Fire1;
	/// <summary>
	/// Bullet prefab for the sniper shots.
	/// </summary>
	public GameObject BigFire;
	/// <summary>
	/// Bullet prefab for the BigSniper shot and the first BigHunterSniper shot.
	/// </summary>
	public GameObject BigBigFire;

	/// <summary>
	/// Gun prefabs that UpgradeGun indexes by its int argument; an index outside the array throws.
	/// </summary>
	public GameObject[] ListGun;

	void Awake ()
	{
		// Needs an object tagged GameManager in the scene, otherwise gameManager is null and the
		// later point calls fail.
		gameManager = GameObject.FindGameObjectWithTag ("GameManager");
		UIHealth.GetComponent<UIHealth> ().PositionStart ();		
		// Spawns at a random point with x in 15–185 and y in 8–192, on the z = 0 plane.
		transform.position = new Vector3 (Random.Range (15f, 185f), Random.Range (8f, 192f), 0f);
	}

	// Use this for initialization
	void Start ()
	{
		// Point starts at FirstPoint and is recomputed from TotalPoint on the first FixedUpdate.
		Point = FirstPoint;
		Cur_Health = Max_Health;
		// Adding zero still refreshes the name and score text and runs CheckLevel, so a TotalPoint
		// set before Start is promoted to its level right away.
		AddPoint (0);
		mybody = GetComponent<Rigidbody2D> ();
		UILevelPlayer.GetComponent<UILevelPlayer> ().ShowLevel (level);
	}
	
	/// <summary>
	/// Order per step: refresh Point, maybe shoot, show or hide the health bars, maybe heal, then
	/// apply movement and aim. A shot therefore uses the speedFire left by the previous step.
	/// </summary>
	void FixedUpdate ()
	{
		UpdatePoint ();
		MainTankFire ();
		if (Cur_Health < Max_Health) {
			BlackBar.SetActive (true);
			GreenBar.SetActive (true);
		} else {
			BlackBar.SetActive (false);
			GreenBar.SetActive (false);
		}
		if (checkAddHelthAuto) {
			// A large gap heals a fixed 3 plus 5 per HealthRegen point, up to Max_Health. Example:
			// Max 100, Cur 80, HealthRegen 2 gives 80 + 3 + 10 = 93.
			if (Max_Health - Cur_Health >= 3f) {
				//3
				Cur_Health = Mathf.Min (Max_Health, Cur_Health + 3 + 5 * HealthRegen);
			} else if (Max_Health - Cur_Health <= 3f && Max_Health - Cur_Health > 0) {
				Cur_Health = Cur_Health + (Max_Health - Cur_Health);
			}
			// Called on every tick that passes the gate, even when health was already full and
			// nothing was healed.
			GetComponent<HealthPlayer> ().decreaseHealthAuto ();
			checkAddHelthAuto = false;
			// Started by name; the coroutine sets the gate again one second later, so healing runs
			// at most once per second.
			StartCoroutine ("WaitForAddPointAuto");
		}
		moveVec = new Vector2 (CrossPlatformInputManager.GetAxis ("Horizontal"), CrossPlatformInputManager.GetAxis ("Vertical"));
		// Velocity is written only while there is input and HealthPlayer's checkAddForceCollider
		// is false, so a collision push isn't overwritten by the stick.
		if (moveVec.magnitude != 0 && !GetComponent<HealthPlayer> ().checkAddForceCollider) {
			// Dividing by the magnitude makes diagonal input as fast as straight input: axes (1,
			// 1) give a direction of about (0.707, 0.707).
			moveDirection = (1.0f / moveVec.magnitude) * moveVec;
			mybody.velocity = moveDirection * MovementSpeed;
		}

		Vector2 aimVec = new Vector2 (CrossPlatformInputManager.GetAxis ("Hor"), CrossPlatformInputManager.GetAxis ("Ver"));
		if (aimVec.magnitude != 0) {
			// Example: aim (0, 0.5) with BulletSpeed 10 gives speedFire (0, 10); how far the stick
			// is pushed doesn't change bullet speed.
			speedFire = (1.0f / aimVec.magnitude) * aimVec * BulletSpeed;
		}
		if (aimVec != Vector2.zero) {
			// LookRotation with Vector3.forward as the forward axis turns the transform's up axis
			// toward the aim, so the gun faces where bullets go.
			transform.rotation = Quaternion.LookRotation (Vector3.forward, aimVec);
		}
	}

	/// <summary>
	/// Single bullet from the first muzzle. Muzzle positions are the children of the tank's child
	/// at index 1, so a gun with fewer children than a spawn method reads makes GetChild throw.
	/// </summary>
	public void InstantiateFire ()
	{
		Vector3 gunnerTank = gameObject.transform.GetChild (1).GetChild (0).position;
		// Spawned with identity rotation; the bullet's direction comes only from the speed vector
		// set next.
		GameObject fire1 = Instantiate (Fire, gunnerTank, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Two parallel bullets along speedFire, from muzzles 0 and 1.
	/// </summary>
	public void InstantiateTwin ()
	{
		//Twin
		Vector3 gunnerTank = gameObject.transform.GetChild (1).GetChild (0).position;
		GameObject fire1 = Instantiate (Fire, gunnerTank, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Twin
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Centre bullet plus two from muzzles 1 and 2 turned −45° and +45°; it leaves the cooldown
	/// multiplier unchanged.
	/// </summary>
	public void InstantiateTripleShot ()
	{
		//TripleShot
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		//TripleShot
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleShot
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		// Euler(0, 0, −45) turns the 2D vector clockwise: speedFire (0, 10) becomes about (7.07,
		// 7.07).
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -45) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleShot
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 45) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Three parallel bullets from muzzles 0–2, with the cooldown multiplier set to 0.5.
	/// </summary>
	public void InstantiateTriplet ()
	{
		//TripleShot
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		//TripleShot
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleShot
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().speed = speedFire;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleShot
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().speed = speedFire;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		changeSpeedInstantiateFire = 0.5f;
	}

	/// <summary>
	/// Five bullets: forward from muzzle 0, −15° from muzzle 1, +15° from muzzle 4, −45° from
	/// muzzle 2 and +45° from muzzle 3.
	/// </summary>
	public void InstantiatePentaShot ()
	{
		//PentaShot
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		Vector3 gunnerTank5 = gameObject.transform.GetChild (1).GetChild (4).position;
		//PentaShot
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//PentaShot
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -15) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//PentaShot
		GameObject fire3 = Instantiate (Fire, gunnerTank5, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 15) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//PentaShot
		GameObject fire4 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -45) * speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//PentaShot
		GameObject fire5 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire5.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 45) * speedFire;
		fire5.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire5.GetComponent<FireTank> ().Damage = BulletDamage;
		fire5.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Four bullets at right angles: forward (muzzle 0), −90° (muzzle 1), backward (muzzle 2) and
	/// +90° (muzzle 3).
	/// </summary>
	public void InstantiateQuadTank ()
	{
		//FourGunnerTank
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		//QuadTank
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//QuadTank
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -90) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//QuadTank
		GameObject fire3 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 90) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//QuadTank
		GameObject fire4 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		// Negating the vector is the same as a 180° turn.
		fire4.GetComponent<FireTank> ().speed = -speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Eight bullets 45° apart. Muzzles 0 to 7 map to 0°, −45°, −90°, −135°, 180°, +135°, +90° and
	/// +45°, so the children must be ordered clockwise from the front.
	/// </summary>
	public void InstantiateOctoTank ()
	{
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		Vector3 gunnerTank5 = gameObject.transform.GetChild (1).GetChild (4).position;
		Vector3 gunnerTank6 = gameObject.transform.GetChild (1).GetChild (5).position;
		Vector3 gunnerTank7 = gameObject.transform.GetChild (1).GetChild (6).position;
		Vector3 gunnerTank8 = gameObject.transform.GetChild (1).GetChild (7).position;
		//OctoTank
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire2 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -90) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire3 = Instantiate (Fire, gunnerTank7, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 90) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire4 = Instantiate (Fire, gunnerTank5, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = -speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire5 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire5.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -45) * speedFire;
		fire5.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire5.GetComponent<FireTank> ().Damage = BulletDamage;
		fire5.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire6 = Instantiate (Fire, gunnerTank8, Quaternion.identity);
		fire6.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 45) * speedFire;
		fire6.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire6.GetComponent<FireTank> ().Damage = BulletDamage;
		fire6.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire7 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire7.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -135) * speedFire;
		fire7.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire7.GetComponent<FireTank> ().Damage = BulletDamage;
		fire7.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//OctoTank
		GameObject fire8 = Instantiate (Fire, gunnerTank6, Quaternion.identity);
		fire8.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 135) * speedFire;
		fire8.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire8.GetComponent<FireTank> ().Damage = BulletDamage;
		fire8.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Muzzles 0 and 1 fire forward and muzzles 2 and 3 fire backward, all parallel.
	/// </summary>
	public void InstantiateTwinFlank ()
	{
		//TwinFlank
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		//TwinFlank
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TwinFlank
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TwinFlank
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = -speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TwinFlank
		GameObject fire4 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = -speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Forward pair from muzzles 0 and 1, muzzles 2 and 3 at −120°, and muzzles 4 and 5 at +120°:
	/// three parallel pairs at 120° spacing.
	/// </summary>
	public void InstantiateTripleTwin ()
	{
		//TripleTwin
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		Vector3 gunnerTank5 = gameObject.transform.GetChild (1).GetChild (4).position;
		Vector3 gunnerTank6 = gameObject.transform.GetChild (1).GetChild (5).position;
		//TripleTwin
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleTwin
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleTwin
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -120) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleTwin
		GameObject fire4 = Instantiate (Fire, gunnerTank5, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 120) * speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleTwin
		GameObject fire5 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire5.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -120) * speedFire;
		fire5.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire5.GetComponent<FireTank> ().Damage = BulletDamage;
		fire5.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TripleTwin
		GameObject fire6 = Instantiate (Fire, gunnerTank6, Quaternion.identity);
		fire6.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 120) * speedFire;
		fire6.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire6.GetComponent<FireTank> ().Damage = BulletDamage;
		fire6.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Single BigFire shot at 1.3× speed, 1.5× damage and +100 bullet health, with the cooldown
	/// multiplier set to 2.
	/// </summary>
	public void InstantiateSniper ()
	{
		//Sniper
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		//Sniper
		GameObject fire1 = Instantiate (BigFire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire * 1.3f; //1.3
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		// Convert.ToInt32 rounds to the nearest integer and sends halves to the even one: damage 5
		// gives 7.5, which becomes 8, and damage 7 gives 10.5, which becomes 10.
		fire1.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 1.5f);
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth + 100f; //100;
		changeSpeedInstantiateFire = 2f; //2 
	}

	/// <summary>
	/// Two BigFire shots from muzzles 0 and 1 at 1.5× speed, 1.5× damage and +100 health, with
	/// cooldown multiplier 2.
	/// </summary>
	public void InstantiateDoubleSniper ()
	{
		//Sniper
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		//Sniper
		GameObject fire1 = Instantiate (BigFire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 1.5f);
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth + 100f; //100;
		//Sniper
		GameObject fire2 = Instantiate (BigFire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 1.5f);
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth + 100f; //100;
		changeSpeedInstantiateFire = 2f;
	}

	/// <summary>
	/// One BigBigFire shot at 1.5× speed, 2× damage and +200 health, with cooldown multiplier 2.
	/// </summary>
	public void InstantiateBigSniper ()
	{
		//BigSniper
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		//BigSniper
		GameObject fire1 = Instantiate (BigBigFire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 2f);
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth + 200f;
		changeSpeedInstantiateFire = 2f; //2
	}

	/// <summary>
	/// Three parallel BigFire shots from muzzles 0–2 with DoubleSniper's stats and cooldown.
	/// </summary>
	public void InstantiateTripleSniper ()
	{
		//TripleSniper
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		//TripleSniper
		GameObject fire1 = Instantiate (BigFire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 1.5f);
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth + 100f; //100;
		//TripleSniper
		GameObject fire2 = Instantiate (BigFire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 1.5f);
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth + 100f; //100;
		//TripleSniper
		GameObject fire3 = Instantiate (BigFire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 1.5f);
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth + 100f; //100;
		changeSpeedInstantiateFire = 2f;
	}

	/// <summary>
	/// Muzzle 0 fires BigBigFire and muzzle 1 fires BigFire, both at 1.5× speed, 2× damage and +200
	/// health.
	/// </summary>
	public void InstantiateBigHunterSniper ()
	{
		//BigHunterSniper
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		//BigHunterSniper
		GameObject fire1 = Instantiate (BigBigFire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 2f);
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth + 200f; //200;
		//BigHunterSniper
		GameObject fire2 = Instantiate (BigFire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire * 1.5f;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = System.Convert.ToInt32 (BulletDamage * 2f);
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth + 200f; //200;
		changeSpeedInstantiateFire = 2f;
	}

	/// <summary>
	/// Same single shot as InstantiateFire, but the cooldown multiplier becomes 0.6.
	/// </summary>
	public void InstantiateMachine ()
	{
		//GunnerTank
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		//GunnerTank
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		changeSpeedInstantiateFire = 0.6f;
	}

	/// <summary>
	/// Single plain shot with cooldown multiplier 0.4, the shortest of all the guns.
	/// </summary>
	public void InstantiateDestroyer ()
	{
		//Destroyer
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		//Destroyer
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		changeSpeedInstantiateFire = 0.4f;
	}

	/// <summary>
	/// Centre bullet plus ±45° bullets from muzzles 1 and 2, at cooldown multiplier 0.4.
	/// </summary>
	public void InstantiateDestroyer3 ()
	{
		//Destroyer3
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		//Destroyer3
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Destroyer3
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -45) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Destroyer3
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 45) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		changeSpeedInstantiateFire = 0.4f;
	}

	/// <summary>
	/// Same four-way pattern as InstantiateQuadTank, at cooldown multiplier 0.5.
	/// </summary>
	public void InstantiateDestroyer4 ()
	{
		//Destroyer4
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		//Destroyer4
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Destroyer4
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -90) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Destroyer4
		GameObject fire3 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 90) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Destroyer4
		GameObject fire4 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = -speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		changeSpeedInstantiateFire = 0.5f;
	}

	/// <summary>
	/// Four parallel forward bullets from muzzles 0–3, at cooldown multiplier 0.6.
	/// </summary>
	public void InstantiateGunner ()
	{
		//GunnerTank
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		//GunnerTank
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//GunnerTank
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//GunnerTank
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//GunnerTank
		GameObject fire4 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		changeSpeedInstantiateFire = 0.6f;
	}

	/// <summary>
	/// One bullet forward from muzzle 0 and one backward from muzzle 1; it leaves the cooldown
	/// multiplier unchanged.
	/// </summary>
	public void InstantiateFlankGuard ()
	{
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		//FlankGuard
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//FlankGuard
		GameObject fire2 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = -speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Forward bullet from muzzle 0, +165° from muzzle 2 and −165° from muzzle 1: two shots angled
	/// back 15° off the rear on each side.
	/// </summary>
	public void InstantiateTriAngle ()
	{
		//TriAngle
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		//TriAngle
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TriAngle
		GameObject fire2 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 165) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//TriAngle
		GameObject fire3 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -165) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// TriAngle's three shots from muzzles 0, 3 and 2, plus side shots at +90° from muzzle 4 and
	/// −90° from muzzle 1.
	/// </summary>
	public void InstantiateFighter ()
	{
		//FighterTank
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		Vector3 gunnerTank5 = gameObject.transform.GetChild (1).GetChild (4).position;
		//FighterTank
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//FighterTank
		GameObject fire2 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 165) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//FighterTank
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -165) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//FighterTank
		GameObject fire4 = Instantiate (Fire, gunnerTank5, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 90) * speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//FighterTank
		GameObject fire5 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire5.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -90) * speedFire;
		fire5.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire5.GetComponent<FireTank> ().Damage = BulletDamage;
		fire5.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// TriAngle's three shots from muzzles 0, 3 and 2, plus two more rear shots at +150° from
	/// muzzle 4 and −150° from muzzle 1.
	/// </summary>
	public void InstantiateBooster ()
	{
		//Booster
		Vector3 gunnerTank1 = gameObject.transform.GetChild (1).GetChild (0).position;
		Vector3 gunnerTank2 = gameObject.transform.GetChild (1).GetChild (1).position;
		Vector3 gunnerTank3 = gameObject.transform.GetChild (1).GetChild (2).position;
		Vector3 gunnerTank4 = gameObject.transform.GetChild (1).GetChild (3).position;
		Vector3 gunnerTank5 = gameObject.transform.GetChild (1).GetChild (4).position;
		//Booster
		GameObject fire1 = Instantiate (Fire, gunnerTank1, Quaternion.identity);
		fire1.GetComponent<FireTank> ().speed = speedFire;
		fire1.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire1.GetComponent<FireTank> ().Damage = BulletDamage;
		fire1.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Booster
		GameObject fire2 = Instantiate (Fire, gunnerTank4, Quaternion.identity);
		fire2.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 165) * speedFire;
		fire2.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire2.GetComponent<FireTank> ().Damage = BulletDamage;
		fire2.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Booster
		GameObject fire3 = Instantiate (Fire, gunnerTank3, Quaternion.identity);
		fire3.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -165) * speedFire;
		fire3.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire3.GetComponent<FireTank> ().Damage = BulletDamage;
		fire3.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Booster
		GameObject fire4 = Instantiate (Fire, gunnerTank5, Quaternion.identity);
		fire4.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, 150) * speedFire;
		fire4.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire4.GetComponent<FireTank> ().Damage = BulletDamage;
		fire4.GetComponent<FireTank> ().HealthBullet = BulletHealth;
		//Booster
		GameObject fire5 = Instantiate (Fire, gunnerTank2, Quaternion.identity);
		fire5.GetComponent<FireTank> ().speed = Quaternion.Euler (0, 0, -150) * speedFire;
		fire5.GetComponent<FireTank> ().IDFire = IDPlayer;
		fire5.GetComponent<FireTank> ().Damage = BulletDamage;
		fire5.GetComponent<FireTank> ().HealthBullet = BulletHealth;
	}

	/// <summary>
	/// Any score gain, including zero, goes through here: total, name/score text, level check, then
	/// the level bar, so decreasePoint sees the level after promotions.
	/// </summary>
	public void AddPoint (int point)
	{
		TotalPoint += point;
		UIHealth.GetComponent<UIHealth> ().UINamePoint (transform.name, TotalPoint);
		CheckLevel ();
		UILevelPlayer.GetComponent<UILevelPlayer> ().decreasePoint (TotalPoint, level);
	}

	/// <summary>
	/// Each level-up calls this again, so one large gain climbs several levels. For example,
	/// TotalPoint 80 at level 0 reaches 1 (needs 10), then 2 (needs 10 + 7·2² = 38), then 3 (needs
	/// 73), and stops because level 4 needs 122.
	/// </summary>
	public void CheckLevel ()
	{
		if (level == 0) {
			//10
			if (TotalPoint >= 10) {
				level = level + 1;
				UILevelPlayer.GetComponent<UILevelPlayer> ().ShowLevel (level); 
				// The panel opens only while no gun choice is pending and the level is at most 80;
				// CalculatorTextPoint below runs on every level-up either way.
				if (!UI.checkChoiceGun && level <= 80) {
					UpgradeTank.SetActive (true);
					UpgradeTank.GetComponent<UpgradeTank> ().check = true;
				}
				UpgradeTank.GetComponent<UpgradeTank> ().CalculatorTextPoint ();
				CheckLevel ();
			}
		} else if (TotalPoint >= (10 + 7 * Mathf.Pow (level + 1, 2)) && TotalPoint >= 38 && TotalPoint < 1585) {		
			level = level + 1;
			UILevelPlayer.GetComponent<UILevelPlayer> ().ShowLevel (level); 
			if (!UI.checkChoiceGun && level <= 80) {
				UpgradeTank.SetActive (true);
				UpgradeTank.GetComponent<UpgradeTank> ().check = true;
			}
			UpgradeTank.GetComponent<UpgradeTank> ().CalculatorTextPoint ();
			CheckLevel ();	
		} else if (TotalPoint >= 1585 && TotalPoint >= (35 * Mathf.Pow (level + 1, 2) - 6290) && TotalPoint < 25210) {		
			level = level + 1;
			UILevelPlayer.GetComponent<UILevelPlayer> ().ShowLevel (level); 
			if (!UI.checkChoiceGun && level <= 80) {
				UpgradeTank.SetActive (true);
				UpgradeTank.GetComponent<UpgradeTank> ().check = true;
			}
			UpgradeTank.GetComponent<UpgradeTank> ().CalculatorTextPoint ();
			CheckLevel ();			
		} else if (TotalPoint >= 25210 && TotalPoint >= (111 * Mathf.Pow (level + 1, 2) - 74690) && TotalPoint < 150085) {		
			level = level + 1;
			UILevelPlayer.GetComponent<UILevelPlayer> ().ShowLevel (level); 
			if (!UI.checkChoiceGun && level <= 80) {
				UpgradeTank.SetActive (true);
				UpgradeTank.GetComponent<UpgradeTank> ().check = true;
			}
			UpgradeTank.GetComponent<UpgradeTank> ().CalculatorTextPoint ();
			CheckLevel ();			
		} else if (TotalPoint >= 150085 && TotalPoint >= (387 * Mathf.Pow (level + 1, 2) - 633590)) {		
			level = level + 1;
			UILevelPlayer.GetComponent<UILevelPlayer> ().ShowLevel (level); 
			if (!UI.checkChoiceGun && level <= 80) {
				UpgradeTank.SetActive (true);
				UpgradeTank.GetComponent<UpgradeTank> ().check = true; 
			}
			UpgradeTank.GetComponent<UpgradeTank> ().CalculatorTextPoint ();
			CheckLevel ();				
		}
	}

	/// <summary>
	/// Integer division, so the reward grows in steps. Example: level 10 with TotalPoint 125 and
	/// FirstPoint 0 gives 12; level 15 with TotalPoint 1585 gives 150 + 79 = 229.
	/// </summary>
	public void UpdatePoint ()
	{		
		if (level < 15) {
			Point = FirstPoint + TotalPoint / 10; 
		} else if (level >= 15 && level < 30) {
			Point = FirstPoint + 150 + TotalPoint / 20;
		} else if (level >= 30 && level < 45) {
			Point = FirstPoint + 1000 + TotalPoint / 50;	
		} else if (level >= 45) {
			Point = FirstPoint + 2600 + TotalPoint / 100;			
		}
	}

	/// <summary>
	/// Fires only when the cooldown gate is open, Fire is held and an aim has been given. Every
	/// path spawns once, closes the gate and starts the cooldown coroutine.
	/// </summary>
	public void MainTankFire ()
	{
		//Fire
		if (checkFire && CrossPlatformInputManager.GetButton ("Fire")) {
			if (speedFire != Vector2.zero) {
				//LVL 1
				if (level < 15) {
					InstantiateFire ();
					checkFire = false;
					StartCoroutine ("WaitForCheckFire");
				}
				///// 01
				else if (level >= 15 && level < 30) {
					if (Twin) {
						InstantiateTwin ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");
					} else if (Sniper) {
						InstantiateSniper ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");						
					} else if (MachineGun) {
						InstantiateMachine ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");
					} else if (FlankGuard) {
						InstantiateFlankGuard ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");
					} else {
						InstantiateFire ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");
					}
				} 
				//// 02
				else if (level >= 30 && level < 45) {
					if (Twin) {
						if (TripleShot) {
							InstantiateTripleShot ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else if (QuadTank) {
							InstantiateQuadTank ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");						
						} else if (TwinFlank) {
							InstantiateTwinFlank ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else {
							InstantiateTwin ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						}
					} else if (Sniper) {
						if (DoubleSniper) {
							InstantiateDoubleSniper ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else if (BigSniper) {
							InstantiateBigSniper ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else {
							InstantiateSniper ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						}	
					} else if (MachineGun) {
						if (Destroyer) {
							InstantiateDestroyer ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else if (Gunner) {
							InstantiateGunner ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else {
							InstantiateMachine ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");						
						}
					} else if (FlankGuard) {
						if (TriAngle) {
							InstantiateTriAngle ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else if (QuadTank) {
							InstantiateQuadTank ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");						
						} else if (TwinFlank) {
							InstantiateTwinFlank ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} else {
							InstantiateFlankGuard ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						}
					} else {
						InstantiateFire ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");
					}
				}	
				///// 03
				else if (level >= 45) {
					if (Twin) {
						if (TripleShot) {
							if (Triplet) {
								InstantiateTriplet ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else if (PentaShot) {
								InstantiatePentaShot ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateTripleShot ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else if (QuadTank) {
							if (OctoTank) {
								InstantiateOctoTank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateQuadTank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else if (TwinFlank) {
							// Under Twin, TripleTwin is tested before OctoTank; under FlankGuard
							// the order is reversed, so with both flags set the result depends on
							// the path.
							if (TripleTwin) {
								InstantiateTripleTwin ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else if (OctoTank) {
								InstantiateOctoTank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateTwinFlank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else {
							InstantiateTwin ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						}

					} else if (Sniper) {
						if (DoubleSniper) {
							if (TripleSniper) {
								InstantiateTripleSniper ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateDoubleSniper ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else if (BigSniper) {
							if (BigHunterSniper) {
								InstantiateBigHunterSniper ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateBigSniper ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else {
							InstantiateSniper ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						} 

					} else if (MachineGun) {
						if (Destroyer) {
							if (Destroyer3) {
								InstantiateDestroyer3 ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else if (Destroyer4) {
								InstantiateDestroyer4 ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateDestroyer ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else if (Gunner) {
							InstantiateGunner ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");

						} else {
							InstantiateMachine ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						}
					} else if (FlankGuard) {						
						if (TriAngle) {
							if (Fighter) {
								InstantiateFighter ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else if (Booster) {
								InstantiateBooster ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateTriAngle ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else if (QuadTank) {
							if (OctoTank) {
								InstantiateOctoTank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateQuadTank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else if (TwinFlank) {
							if (OctoTank) {
								InstantiateOctoTank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else if (TripleTwin) {
								InstantiateTripleTwin ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							} else {
								InstantiateTwinFlank ();
								checkFire = false;
								StartCoroutine ("WaitForCheckFire");
							}
						} else {
							InstantiateFlankGuard ();
							checkFire = false;
							StartCoroutine ("WaitForCheckFire");
						}
					} else {
						InstantiateFire ();
						checkFire = false;
						StartCoroutine ("WaitForCheckFire");
					}
				}
			}
		}
	}

	public void AddPointEnemy (int IDCollider)
	{
		// Sends this tank's current Point together with the collider ID; Point is whatever
		// UpdatePoint computed on the last physics step.
		gameManager.GetComponent<GameManager> ().AddPoint (Point, IDCollider);
	}

	public void AddPointPlayer (int IDCollider)
	{
		// Identical to AddPointEnemy: the same reward and ID are passed to GameManager.
		gameManager.GetComponent<GameManager> ().AddPoint (Point, IDCollider);
	}

	/// <summary>
	/// Replaces the gun child at index 1 with ListGun[name], positioned at the tank and parented to
	/// it. Destroy is deferred to the end of the frame, so GetChild(1) keeps returning the old gun
	/// until then.
	/// </summary>
	public void UpgradeGun (int name)
	{
		Vector3 angles = transform.GetChild (1).rotation.eulerAngles;
		Destroy (transform.GetChild (1).gameObject);
		Vector3 position = this.transform.position;
		GameObject newGun = Instantiate (ListGun [name], position, Quaternion.identity);
		newGun.transform.parent = this.gameObject.transform;
		newGun.transform.rotation = transform.rotation;
		// Gives the new gun the world rotation the old one had, read before it was destroyed, so
		// the aim direction doesn't jump.
		newGun.transform.rotation = Quaternion.Euler (angles);
	}

	/// <summary>
	/// Order: request the scene reload, store the high score and name in PlayerPrefs, maybe show an
	/// ad, then destroy this tank.
	/// </summary>
	public void DestroyMainTank ()
	{
		// restart load current scene
		Application.LoadLevel (Application.loadedLevel);
		// The high score is stored under the tank's own name, and compared against the score saved
		// under that name.
		if (TotalPoint > PlayerPrefs.GetInt (transform.name)) {
			PlayerPrefs.SetInt (transform.name, TotalPoint);
		}
		PlayerPrefs.SetString ("name", transform.name);
		float checkRandomAds;
		checkRandomAds = UnityEngine.Random.Range (0f, 1f);
		// Roughly 30% of deaths call ShowInterstitial and then RequestInterstitial on
		// GoogleMobileAdsScript.
		if (checkRandomAds < 0.3f) {
			GoogleMobileAdsScript.ShowInterstitial ();
			GoogleMobileAdsScript.RequestInterstitial ();
		}
		Destroy (this.gameObject);
	}

	IEnumerator WaitForCheckFire ()
	{
		// Cooldown is changeSpeedInstantiateFire × Reload seconds; for example, 0.4 × 1.5 gives a
		// shot every 0.6 s.
		yield return new WaitForSeconds (1f * changeSpeedInstantiateFire * Reload);
		checkFire = true;
	}

	IEnumerator WaitForAddPointAuto ()
	{
		// Fixed one-second spacing between healing ticks, independent of Reload.
		yield return new WaitForSeconds (1f);
		checkAddHelthAuto = true;
	}

	void OnBecameVisible ()
	{		
		// Called by Unity when a renderer on this object becomes visible to any camera, which
		// turns on the health UI.
		UIHealth.SetActive (true);		
	}
}
