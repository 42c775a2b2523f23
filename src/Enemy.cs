/*
 * Drives a self-steering tank that wanders, picks fights, fires weapon patterns, regenerates
 * health and swaps its gun as its level rises. Awake and Start pick one of fifteen upgrade paths
 * and then disable the script, so FixedUpdate only runs after Visible() turns it back on;
 * Invisible() reverses that. Trigger contacts and the BeEnemyFire/BeMaintankFire calls store a
 * target and decide whether to advance or back off, and each FixedUpdate then wanders, chases or
 * shoots. Firing, regeneration, wandering turns and aim wobble use boolean flags that a branch
 * clears and a named coroutine sets again after a delay. Deaths, body kills and scoring are
 * reported to the GameManager component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects a child at index 3 holding the gun, whose own children are the muzzle points in a fixed
/// order; every Instantiate method and UpgradeGun index into that child, so the hierarchy order of
/// the prefab matters.
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Identifies this tank to the GameManager: it is stamped on every bullet as IDFire, passed to
    /// RemoveEnemy on death, and given as the scorer when this tank's body kills a player or item.
    /// </summary>
    public int IDEnemy;
    /// <summary>
    /// Selects the weapon tier: below 15 the single gun, then 15 to 29, 30 to 44, and 45 and above;
    /// each tier also sets the health floor of 40, 150, 300 or 500 used by the advance rule.
    /// </summary>
    public int level;
    public float MovementSpeed;
    public float BulletSpeed;
    /// <summary>
    /// Base seconds between shots; WaitForCheckFire multiplies it by changeSpeedInstantiateFire, so
    /// Reload 1.5 with the sniper factor of 2 gives a 3 s cooldown.
    /// </summary>
    public float Reload;
    public int BulletDamage;
    /// <summary>
    /// Copied to each bullet's HealthBullet; the sniper patterns add 100 to it and the big-sniper
    /// patterns add 200.
    /// </summary>
    public float BulletHealth;
    /// <summary>
    /// BodyDamage and BodyForce are what this tank hands to a player or item it bumps into, in
    /// OnCollisionEnter2D.
    /// </summary>
    public int BodyDamage;
    public int BodyForce;
    /// <summary>
    /// Together with BeBodyForce this is knockback received from outside: AddForceEnemy pushes
    /// along the normalized direction with strength BeBodyForce while checkAddForceCollider is
    /// true.
    /// </summary>
    public Vector2 _directionCollider;
    public int BeBodyForce;

    /// <summary>
    /// Base wander vector. Start gives it a random value in the square from -1 to 1, and every
    /// direction change replaces it with (1, 1), whose length is about 1.414, so wander speed
    /// becomes about 1.414 times MovementSpeed.
    /// </summary>
    private Vector2 direction;
    /// <summary>
    /// Degrees, 0 to 359, by which the wander vector is turned; rerolled at most every 3 s.
    /// </summary>
    private int RotateDirection;
    /// <summary>
    /// Velocity written to the Rigidbody2D while wandering; ItemFire zeroes it so the tank halts
    /// while shooting an item.
    /// </summary>
    public Vector2 speedRun;
    /// <summary>
    /// Bullet velocity: a unit vector toward the target scaled by BulletSpeed. Firing is skipped
    /// while it is zero, which is how losing a target stops the guns.
    /// </summary>
    public Vector2 speedFire;
    /// <summary>
    /// Offset to the target captured when the target is acquired; EnemyRunFire drops tracking once
    /// the current distance differs from this one by 10 or more.
    /// </summary>
    private Vector2 distanceColliderAndEnemy;
    /// <summary>
    /// Current tank target, player or other enemy; when it becomes null the chase ends unless an
    /// item is being shot.
    /// </summary>
    private GameObject ColliderGameobject;
    private GameObject fire;
    /// <summary>
    /// Item currently being shot; while it exists the cleanup in FixedUpdate does not end the chase
    /// state.
    /// </summary>
    private GameObject Item;
    /// <summary>
    /// Last player or item this tank bumped into, used within OnCollisionEnter2D.
    /// </summary>
    private GameObject Collider;
    public float changeTimeIstantiateBig = 1;
    /// <summary>
    /// Cooldown factor written by some Instantiate methods (0.4 to 2) and left alone by the others,
    /// so it keeps the last value set along the tank's upgrade path; it starts at 1.
    /// </summary>
    public float changeSpeedInstantiateFire = 1;

    public GameObject gameManager;
    /// <summary>
    /// Bullet prefabs: Fire for ordinary shots, BigFire for the sniper, double and triple sniper
    /// shots, BigBigFire for the big sniper lines. Each must carry a FireTank component, which
    /// every Instantiate method configures.
    /// </summary>
    public GameObject Fire;
    public GameObject BigFire;
    public GameObject BigBigFire;
    /// <summary>
    /// Hidden by Invisible() and shown by Visible(); the black and green bars inside it are toggled
    /// each tick by whether the tank is damaged.
    /// </summary>
    public GameObject HealthBar; 
    /// <summary>
    /// True while chasing or shooting a target; it blocks wandering velocity and direction changes.
    /// </summary>
    public bool _enemyRunFire;
    /// <summary>
    /// checkChangeDirectionRun, checkFire and checkRotateFire are cooldown flags: a branch clears
    /// one and starts a coroutine that sets it again, so a cycle only begins if the flag's starting
    /// value, which comes from outside this class, is true.
    /// </summary>
    public bool checkChangeDirectionRun;
    /// <summary>
    /// Chosen when a target is acquired: true moves toward it at MovementSpeed, false backs away at
    /// two thirds of MovementSpeed.
    /// </summary>
    public bool runFireForward;
    public bool checkFire;
    public bool checkRotateFire;
    /// <summary>
    /// While true the tank is being knocked back: wandering and chasing stop writing velocity and
    /// AddForceEnemy runs every tick.
    /// </summary>
    public bool checkAddForceCollider;
    /// <summary>
    /// Random offset in degrees, -45 to 44 because the integer Random.Range excludes its upper
    /// bound, added to the chase heading.
    /// </summary>
    public int rotateFire;
    public int x;

    /// <summary>
    /// Separate Health component; this class calls PositionStart, decreaseHealth and
    /// decreaseHealthEnemyAuto on it.
    /// </summary>
    public Health health;
    public int TotalPoint;
    /// <summary>
    /// Score handed to the GameManager through AddPointEnemy; Start resets it to FirstPoint.
    /// TotalPoint is only displayed, by ShowTextPoint.
    /// </summary>
    public int Point;
    public int FirstPoint;

    /// <summary>
    /// Regeneration stat; each one-second regeneration tick heals 3 + 5 × HealthRegen while the gap
    /// to Maxhealth is at least 3.
    /// </summary>
    public int HealthRegen;
    public float CurrentHealth;
    public float Maxhealth;
    /// <summary>
    /// Regeneration cooldown flag, cleared after each heal and set again 1 s later by
    /// WaitForAddPointAuto.
    /// </summary>
    public bool checkAddHelthAuto;

    /// <summary>
    /// FireItem means an item is being shot; FireEnemyPlayer means a tank target is tracked and
    /// wins over FireItem in FixedUpdate. Both can be true at once.
    /// </summary>
    public bool FireItem;
    public bool FireEnemyPlayer;

    public GameObject Gun;
    public GameObject check;
    public GameObject TextName;
    public GameObject TextPoint;
    public GameObject BlackBar;
    public GameObject GreenBar;
    /// <summary>
    /// Gun prefabs indexed by UpgradeGun. ChangeGun passes 1 to 26, so at least 27 entries are
    /// needed, and each prefab needs as many muzzle children as the fire method for that gun reads.
    /// </summary>
    public GameObject[] ListGun;

    /// <summary>
    /// Upgrade-path flags. TreeBoolUpgrade sets a whole chain from tier-15 root to tier-45 leaf,
    /// such as Twin, TripleShot and Triplet, and both the fire dispatch and ChangeGun walk that
    /// same chain for the current tier.
    /// </summary>
    public bool Twin, Sniper, MachineGun, FlankGuard, TripleShot, QuadTank, TwinFlank, DoubleSniper, BigSniper, Destroyer, Gunner, TriAngle, Triplet, PentaShot, OctoTank, TripleTwin, TripleSniper, BigHunterSniper, Destroyer3, Destroyer4, Fighter, Booster;
    /// <summary>
    /// Path number 1 to 15 rolled in Awake; the integer Random.Range excludes 16.
    /// </summary>
    public int randomGun;

    public int _healthRegen;
    public int _maxHealth;
    public int _bodyDamage;
    public int _bulletSpeed;
    public int _bulletPenetration;
    public int _bulletDamage;
    public int _reload;
    public int _movementSpeed;

    /// <summary>
    /// Set once each tier's gun has been swapped in. The fire dispatch for a tier waits on its
    /// flag, so on the tick a tier is reached nothing fires and the next tick uses the new pattern.
    /// </summary>
    public bool checkLevel15;
    public bool checkLevel30;
    public bool checkLevel45;
    /// <summary>
    /// Runs before Start, so randomGun is fixed before TreeBoolUpgrade reads it. The GameManager
    /// lookup by tag has to find an object, since death, scoring and body kills all call through
    /// it.
    /// </summary>
    private void Awake()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        health.PositionStart();
        randomGun = Random.Range(1, 16);
    }
    /// <summary>
    /// Sets score, label, upgrade path, full health and a random wander vector, then disables the
    /// component so FixedUpdate stays off until Visible(). Unity still delivers trigger and
    /// collision messages to a disabled script, so targets can be acquired before then.
    /// </summary>
    void Start()
    {
        Point = FirstPoint;
        // The label shows the GameObject's name, the same name CheckHealth passes to AddMoreEnemy.
        TextName.GetComponent<TextMesh>().text = transform.name;
        TreeBoolUpgrade();
        CurrentHealth = Maxhealth;
        // Each component lies in -1 to 1, so until the first direction change the wander speed is
        // anywhere from 0 to about 1.414 times MovementSpeed.
        direction = new Vector2(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
        this.enabled = false;
    }
    /// <summary>
    /// Order per tick: death check, bar visibility, knockback, regeneration, firing, chase cleanup,
    /// wander steering, chase or item movement, and last the gun swap for a new tier. Destroy in
    /// CheckHealth is deferred to the end of the frame, so the rest of the tick still runs on a
    /// dead tank.
    /// </summary>
    void FixedUpdate()
    {
        // A tank at zero health or below is removed, as in Visible().
        if (CurrentHealth <= 0)
        {
            CheckHealth();
        }
        // Bars show only while damaged and hide again at exactly full health.
        if(CurrentHealth < Maxhealth)
        {
            BlackBar.SetActive(true);
            GreenBar.SetActive(true);
        } else
        {
            BlackBar.SetActive(false);
            GreenBar.SetActive(false);
        }
        // While the flag stays set, every tick applies another impulse and starts another 0.5 s
        // timer; the first timer to finish clears the flag, so the push lasts about 0.5 s from the
        // first tick.
        if (checkAddForceCollider)
        {
            AddForceEnemy();
            StartCoroutine("WaitForCheckTimeAddForce");
        }
        if (checkAddHelthAuto)
        {
            // For a gap of 3 or more, heal 3 + 5 * HealthRegen. Example: HealthRegen = 2 heals 13
            // per tick, up to Maxhealth.
            if(Maxhealth - CurrentHealth >= 3)
            {
                CurrentHealth = Mathf.Min(Maxhealth, CurrentHealth + 3 + 5 * HealthRegen);
            } else if(Maxhealth - CurrentHealth <= 3 && Maxhealth - CurrentHealth > 0)
            {
                // Reached for a gap above 0 and below 3, since a gap of exactly 3 takes the branch
                // above; it fills to Maxhealth exactly. At full health neither branch runs.
                CurrentHealth += Maxhealth - CurrentHealth;
            }
            // Called on every regeneration tick whether or not any health was restored.
            health.decreaseHealthEnemyAuto();
            checkAddHelthAuto = false;
            // Started by name; it re-arms the flag after 1 s, so regeneration happens once per
            // second.
            StartCoroutine("WaitForAddPointAuto");
        }

        // Firing needs the cooldown flag and a nonzero aim, so a wandering tank never shoots. With
        // randomGun in 1 to 15 exactly one method matches in every tier; each successful shot
        // clears checkFire and restarts the reload timer.
        if (checkFire && speedFire != Vector2.zero)
        {
            // Below level 15 every path fires the single basic shot.
            if (level < 15)
            {
                InstantiateFire();
                checkFire = false;
                StartCoroutine("WaitForCheckFire");
            } else if (level >= 15 && level < 30 && checkLevel15)
            {
                // Tier 15 to 29 branches only on the root flag.
                if (Twin)
                {
                    InstantiateTwin();
                    checkFire = false;
                    StartCoroutine("WaitForCheckFire");
                }
                else if (Sniper)
                {
                    InstantiateSniper();
                    checkFire = false;
                    StartCoroutine("WaitForCheckFire");
                }
                else if (MachineGun)
                {
                    InstantiateMachine();
                    checkFire = false;
                    StartCoroutine("WaitForCheckFire");
                }
                else if (FlankGuard)
                {
                    InstantiateFlankGuard();
                    checkFire = false;
                    StartCoroutine("WaitForCheckFire");
                }
            } else if (level >= 30 && level < 45 && checkLevel30)
            {
                // Tier 30 to 44: the Twin and FlankGuard paths share the QuadTank and TwinFlank
                // branches, which fire the same four-way methods.
                if (Twin)
                {
                    if (TripleShot)
                    {
                        InstantiateTripleShot();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                    else if (QuadTank)
                    {
                        InstantiateQuadTank();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                    else if (TwinFlank)
                    {
                        InstantiateTwinFlank();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                }
                else if (Sniper)
                {
                    if (DoubleSniper)
                    {
                        InstantiateDoubleSniper();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                    else if (BigSniper)
                    {
                        InstantiateBigSniper();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                }
                else if (MachineGun)
                {
                    if (Destroyer)
                    {
                        InstantiateDestroyer();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                    else if (Gunner)
                    {
                        InstantiateGunner();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                }
                else if (FlankGuard)
                {
                    if (TriAngle)
                    {
                        InstantiateTriAngle();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                    else if (QuadTank)
                    {
                        InstantiateQuadTank();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                    else if (TwinFlank)
                    {
                        InstantiateTwinFlank();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                }
            } else if (level >= 45 && checkLevel45)
            {
                // Tier 45 and above: leaves share methods, e.g. OctoTank is reached from both Twin
                // and FlankGuard paths, and the Gunner path keeps firing the tier-30 Gunner
                // pattern.
                if (Twin)
                {
                    if (TripleShot)
                    {
                        if (Triplet)
                        {
                            InstantiateTriplet();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                        else if (PentaShot)
                        {
                            InstantiatePentaShot();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                    else if (QuadTank)
                    {
                        if (OctoTank)
                        {
                            InstantiateOctoTank();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                    else if (TwinFlank)
                    {
                        if (TripleTwin)
                        {
                            InstantiateTripleTwin();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        } else if (OctoTank)
                        {
                            InstantiateOctoTank();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                }
                else if (Sniper)
                {
                    if (DoubleSniper)
                    {
                        if (TripleSniper)
                        {
                            InstantiateTripleSniper();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                    else if (BigSniper)
                    {
                        if (BigHunterSniper)
                        {
                            InstantiateBigHunterSniper();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                }
                else if (MachineGun)
                {
                    if (Destroyer)
                    {
                        if (Destroyer3)
                        {
                            InstantiateDestroyer3();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                        else if (Destroyer4)
                        {
                            InstantiateDestroyer4();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                    else if (Gunner)
                    {
                        InstantiateGunner();
                        checkFire = false;
                        StartCoroutine("WaitForCheckFire");
                    }
                }
                else if (FlankGuard)
                {
                    if (TriAngle)
                    {
                        if (Fighter)
                        {
                            InstantiateFighter();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                        else if (Booster)
                        {
                            InstantiateBooster();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                    else if (QuadTank)
                    {
                        if (OctoTank)
                        {
                            InstantiateOctoTank();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                    else if (TwinFlank)
                    {
                        if (OctoTank)
                        {
                            InstantiateOctoTank();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        } else if (TripleTwin)
                        {
                            InstantiateTripleTwin();
                            checkFire = false;
                            StartCoroutine("WaitForCheckFire");
                        }
                    }
                }
            }
        }

        // Chase state ends when the target is gone. The tank stops chasing when no tank target is
        // being tracked and the item has been destroyed. The aim is cleared with it, so a
        // wandering tank does not fire.
        if (!FireEnemyPlayer && Item == null)
        {
            _enemyRunFire = false;
            speedFire = Vector2.zero;
        }
        // A destroyed tank target also ends chasing, even if FireEnemyPlayer is still true, unless
        // an item is being shot.
        if(ColliderGameobject == null && !FireItem)
        {
            _enemyRunFire = false;
            speedFire = Vector2.zero;
        }

        if (checkChangeDirectionRun && !_enemyRunFire)
        {
            // Only the rotation is random; the base vector is reset to (1, 1). Example:
            // RotateDirection 90 turns (1, 1) into about (-1, 1).
            direction = new Vector2(1, 1);
            RotateDirection = Random.Range(0, 360);
            checkChangeDirectionRun = false;
            // Re-arms after 3 s, so a wandering tank changes heading at most every 3 s.
            StartCoroutine("WaitForChangeDirectionRun");
        }



        // Wandering applies only when not chasing and not knocked back, and sets velocity directly
        // each tick. Example: RotateDirection 0 and MovementSpeed 5 give (5, 5), about 7.07 units
        // per second.
        if (!_enemyRunFire && !checkAddForceCollider)
        {
            speedRun = Quaternion.Euler(0, 0, RotateDirection) * direction * MovementSpeed;

            // The body is missing after Invisible() destroyed it, hence the check.
            if (GetComponent<Rigidbody2D>() != null)
            {
                GetComponent<Rigidbody2D>().velocity = speedRun;
            }
        }

        // Chasing a tank takes priority over shooting an item when both are set.
        if (!checkAddForceCollider && _enemyRunFire)
        {
            if (FireEnemyPlayer)
            {
                EnemyRunFire();
            } else if (FireItem)
            {
                ItemFire();
            }
        }
        // Each tier's gun swap happens once, after firing, and sets the flag that lets the next
        // tick use that tier's pattern. Jumping from 14 straight to 31 swaps directly to the
        // tier-30 gun.
        if(level >= 15 && level < 30 && !checkLevel15)
        {
            ChangeGun();
            checkLevel15 = true;
        } else if (level >= 30 && level < 45 && !checkLevel30)
        {
            ChangeGun();
            checkLevel30 = true;
        } else if (level >= 45 && !checkLevel45)
        {
            ChangeGun();
            checkLevel45 = true;
        }
    }

    /// <summary>
    /// Acquires targets from trigger contact. Player and Enemy contacts replace the current target
    /// and its baseline distance; Item contacts record the item alongside any tank target.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == "Player")
        {
            _enemyRunFire = true;
            FireEnemyPlayer = true;
            ColliderGameobject = collider.gameObject;
            // Baseline for the leash in EnemyRunFire; each new contact resets it.
            distanceColliderAndEnemy = ColliderGameobject.transform.position - transform.position;
            // Advance rule, identical across tiers except the health floor (40, 150, 300, 500):
            // below the floor always retreat; with at least the target's health, advance unless
            // the target is more than 5 levels higher; with less, advance only if this tank is
            // more than 5 levels higher. Example: level 20, health 200, player at 250: player
            // level 14 gives 15 > 14, advance; level 15 retreats.
            if (level < 15)
            {
                if (CurrentHealth >= 40)
                {
                    // Reads health and level from the player's MainTank component, so a
                    // Player-tagged collider must carry one.
                    if (CurrentHealth >= collider.gameObject.GetComponent<MainTank>().Cur_Health)
                    {
                        if (level >= collider.gameObject.GetComponent<MainTank>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<MainTank>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 15 && level < 30)
            {
                if (CurrentHealth >= 150)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<MainTank>().Cur_Health)
                    {
                        if (level >= collider.gameObject.GetComponent<MainTank>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<MainTank>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 30 && level < 45)
            {
                if (CurrentHealth >= 300)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<MainTank>().Cur_Health)
                    {
                        if (level >= collider.gameObject.GetComponent<MainTank>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<MainTank>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 45)
            {
                if (CurrentHealth >= 500)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<MainTank>().Cur_Health)
                    {
                        if (level >= collider.gameObject.GetComponent<MainTank>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<MainTank>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
        }
        // Same rule against another tank, reading its Enemy component's CurrentHealth and level.
        if (collider.tag == "Enemy")
        {
            _enemyRunFire = true;
            FireEnemyPlayer = true;
            ColliderGameobject = collider.gameObject;
            distanceColliderAndEnemy = ColliderGameobject.transform.position - transform.position;
            if (level < 15)
            {
                if (CurrentHealth >= 40)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= collider.gameObject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 15 && level < 30)
            {
                if (CurrentHealth >= 150)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= collider.gameObject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 30 && level < 45)
            {
                if (CurrentHealth >= 300)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= collider.gameObject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 45)
            {
                if (CurrentHealth >= 500)
                {
                    if (CurrentHealth >= collider.gameObject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= collider.gameObject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > collider.gameObject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
        }

        // An item contact does not clear FireEnemyPlayer, so a tracked tank target is still chased
        // first.
        if (collider.tag == "Item")
        {
            _enemyRunFire = true;
            FireItem = true;
            Item = collider.gameObject;
        }
    }

    /// <summary>
    /// Per-tick chase against ColliderGameobject: check the leash, aim, face the target, then move
    /// toward or away with a wobble. A null target clears FireEnemyPlayer and the aim, and
    /// FixedUpdate ends the chase on a later tick.
    /// </summary>
    public void EnemyRunFire()
    {
        if (ColliderGameobject != null)
        {
            bool _checkFire;
            Vector2 directionTarget = ColliderGameobject.transform.position - transform.position;
            // The leash compares lengths only. Example: acquired at 8 units, now 18.5 away, gives
            // 10.5, so tracking stops; circling at a steady 8 units never triggers it.
            if (Mathf.Abs(directionTarget.magnitude - distanceColliderAndEnemy.magnitude) >= 10)
            {
                _checkFire = false;
                // Movement is skipped this tick but aiming below still runs; with FireEnemyPlayer
                // false, the next FixedUpdate ends the chase if no item is held.
                FireEnemyPlayer = false;
            }
            else
            {
                _checkFire = true;
            }
            Vector2 targetFire = ColliderGameobject.transform.position - transform.position;
            // At zero distance the previous aim is kept rather than dividing by zero.
            if (targetFire.magnitude != 0)
            {
                // Unit direction times BulletSpeed: a target at offset (3, 4) with BulletSpeed 10
                // gives (6, 8).
                speedFire = 1 / (targetFire.magnitude) * targetFire * BulletSpeed;
            }
            // LookRotation with forward along z turns the tank's local up axis toward the target,
            // keeping rotation in the 2D plane.
            transform.rotation = Quaternion.LookRotation(Vector3.forward, targetFire);

            if (_checkFire && GetComponent<Rigidbody2D>() != null)
            {
                // The wobble changes at most once a second, so the path weaves rather than
                // jitters.
                if (checkRotateFire)
                {
                    rotateFire = Random.Range(-45, 45);
                    checkRotateFire = false;
                    StartCoroutine("WaitForCheckRotateFire");
                }
                if (runFireForward)
                {
                    // Toward the target at MovementSpeed, turned by rotateFire degrees.
                    Vector2 speedChase = Quaternion.Euler(0, 0, rotateFire) * (1 / directionTarget.magnitude * directionTarget * MovementSpeed);
                    if (GetComponent<Rigidbody2D>() != null)
                    {
                        GetComponent<Rigidbody2D>().velocity = speedChase;
                    }
                }
                else
                {
                    // Away from the target at two thirds speed: MovementSpeed 6 gives 4 units per
                    // second, also turned by the wobble.
                    Vector2 speedChase = Quaternion.Euler(0, 0, rotateFire) * (1 / directionTarget.magnitude * directionTarget * (-MovementSpeed * 2 / 3));
                    if (GetComponent<Rigidbody2D>() != null)
                    {
                        GetComponent<Rigidbody2D>().velocity = speedChase;
                    }
                }
            }
        } else
        {
            FireEnemyPlayer = false;
            speedFire = Vector2.zero;
        }
    }

    /// <summary>
    /// Holds the tank still and aims at Item; velocity is zeroed every tick, even when the item is
    /// gone. A missing item clears FireItem and the aim, and FixedUpdate drops the chase on a later
    /// tick if no tank is tracked.
    /// </summary>
    public void ItemFire()
    {
        speedRun = Vector2.zero;

        if( Item != null)
        {
            Vector2 targetFire = Item.transform.position - transform.position;
            if (targetFire.magnitude != 0)
            {
                speedFire = 1 / (targetFire.magnitude) * targetFire * BulletSpeed;
            }
            transform.rotation = Quaternion.LookRotation(Vector3.forward, targetFire);
        } else
        {
            FireItem = false;
            speedFire = Vector2.zero;
        }

        if (GetComponent<Rigidbody2D>() != null)
        {
            GetComponent<Rigidbody2D>().velocity = speedRun;
        }

    }

    /// <summary>
    /// Makes this tank target the given enemy tank with the same advance rule as trigger contact
    /// with an Enemy. With a null argument the chase flags are still set; the cleanup in
    /// FixedUpdate or the null branch of EnemyRunFire undoes them on the next tick.
    /// </summary>
    public void BeEnemyFire(GameObject collider)
    {
        _enemyRunFire = true;
        FireEnemyPlayer = true;
        ColliderGameobject = collider;
        if(ColliderGameobject != null)
        {
            distanceColliderAndEnemy = ColliderGameobject.transform.position - transform.position;
            if (level < 15)
            {
                if (CurrentHealth >= 40)
                {
                    // Reads the target's Enemy component, so the object passed must carry one.
                    if (CurrentHealth >= ColliderGameobject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= ColliderGameobject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > ColliderGameobject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 15 && level < 30)
            {
                if (CurrentHealth >= 150)
                {
                    if (CurrentHealth >= ColliderGameobject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= ColliderGameobject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > ColliderGameobject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 30 && level < 45)
            {
                if (CurrentHealth >= 300)
                {
                    if (CurrentHealth >= ColliderGameobject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= ColliderGameobject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > ColliderGameobject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
            else if (level >= 45)
            {
                if (CurrentHealth >= 500)
                {
                    if (CurrentHealth >= ColliderGameobject.GetComponent<Enemy>().CurrentHealth)
                    {
                        if (level >= ColliderGameobject.GetComponent<Enemy>().level - 5)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                    else
                    {
                        if (level - 5 > ColliderGameobject.GetComponent<Enemy>().level)
                        {
                            runFireForward = true;
                        }
                        else
                        {
                            runFireForward = false;
                        }
                    }
                }
                else
                {
                    runFireForward = false;
                }
            }
        }
    }
    /// <summary>
    /// Targets the given player tank with a simpler rule than trigger contact: advance only when
    /// this tank's health is at least the player's Cur_Health, with no health floor and no level
    /// comparison. Example: 120 health against a player at 120 advances, against 121 retreats.
    /// </summary>
    public void BeMaintankFire(GameObject collider)
    {
        _enemyRunFire = true;
        FireEnemyPlayer = true;
        ColliderGameobject = collider;
        if (ColliderGameobject != null)
        {
            distanceColliderAndEnemy = ColliderGameobject.transform.position - transform.position;
            if (CurrentHealth >= collider.GetComponent<MainTank>().Cur_Health)
            {
                runFireForward = true;
            }
            else
            {
                runFireForward = false;
            }
        }
    }

    /// <summary>
    /// Basic shot: one bullet from muzzle 0 of the gun at child 3, along speedFire, carrying this
    /// tank's ID, damage and bullet health. Bullets spawn unrotated; their heading comes only from
    /// speed. It leaves changeSpeedInstantiateFire unchanged.
    /// </summary>
    public void InstantiateFire()
    {
        Vector3 gunnerTank = gameObject.transform.GetChild(3).GetChild(0).position;
        GameObject newGameObject = Instantiate(Fire, gunnerTank, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Two parallel bullets from muzzles 0 and 1, both along the aim.
    /// </summary>
    public void InstantiateTwin()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;

        GameObject newGameObject = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Spread of three: muzzle 0 straight, muzzle 1 at -45 degrees and muzzle 2 at +45. Multiplying
    /// by Quaternion.Euler(0, 0, a) turns the 2D aim by a degrees about z, e.g. 90 turns (1, 0)
    /// into (0, 1).
    /// </summary>
    public void InstantiateTripleShot()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -45) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject6 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject6.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 45) * speedFire;
        newGameObject6.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject6.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject6.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Three parallel bullets from muzzles 0 to 2; the factor 0.5 halves the cooldown, so Reload 1
    /// gives a volley every 0.5 s.
    /// </summary>
    public void InstantiateTriplet()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().speed = speedFire;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().speed = speedFire;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject6 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject6.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject6.GetComponent<FireTank>().speed = speedFire;
        newGameObject6.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject6.GetComponent<FireTank>().HealthBullet = BulletHealth;

        // Set after spawning but before FixedUpdate starts WaitForCheckFire, which reads it at
        // once, so the new factor already governs the wait after this volley.
        changeSpeedInstantiateFire = 0.5f;
    }
    /// <summary>
    /// Five-bullet fan: 0 degrees from muzzle 0, -15 and +15 from muzzles 1 and 4, -45 and +45 from
    /// muzzles 2 and 3. Needs five muzzles.
    /// </summary>
    public void InstantiatePentaShot()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;
        Vector3 gunnerTank5 = gameObject.transform.GetChild(3).GetChild(4).position;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -15) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject6 = Instantiate(Fire, gunnerTank5, Quaternion.identity);
        newGameObject6.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 15) * speedFire;
        newGameObject6.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject6.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject6.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject7 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject7.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -45) * speedFire;
        newGameObject7.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject7.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject7.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject8 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject8.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 45) * speedFire;
        newGameObject8.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject8.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject8.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Four bullets 90 degrees apart; muzzle k fires at -90k degrees (0, -90, 180, 90 for muzzles 0
    /// to 3), so the muzzle order in the gun prefab must follow that turn.
    /// </summary>
    public void InstantiateQuadTank()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -90) * speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 90) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        // Negating the aim gives the 180-degree shot.
        newGameObject4.GetComponent<FireTank>().speed = -speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Eight bullets 45 degrees apart; muzzle k fires at -45k degrees, so muzzle 4 shoots backwards
    /// and muzzle 7 at +45. Needs eight muzzles.
    /// </summary>
    public void InstantiateOctoTank()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;
        Vector3 gunnerTank5 = gameObject.transform.GetChild(3).GetChild(4).position;
        Vector3 gunnerTank6 = gameObject.transform.GetChild(3).GetChild(5).position;
        Vector3 gunnerTank7 = gameObject.transform.GetChild(3).GetChild(6).position;
        Vector3 gunnerTank8 = gameObject.transform.GetChild(3).GetChild(7).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -90) * speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank7, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 90) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank5, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = -speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -45) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject6 = Instantiate(Fire, gunnerTank8, Quaternion.identity);
        newGameObject6.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 45) * speedFire;
        newGameObject6.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject6.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject6.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject7 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject7.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -135) * speedFire;
        newGameObject7.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject7.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject7.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject8 = Instantiate(Fire, gunnerTank6, Quaternion.identity);
        newGameObject8.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 135) * speedFire;
        newGameObject8.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject8.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject8.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Two forward bullets from muzzles 0 and 1 and two backward from muzzles 2 and 3.
    /// </summary>
    public void InstantiateTwinFlank()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = -speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = -speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Three pairs 120 degrees apart: muzzles 0 and 1 forward, 2 and 3 at -120, 4 and 5 at +120.
    /// </summary>
    public void InstantiateTripleTwin()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;
        Vector3 gunnerTank5 = gameObject.transform.GetChild(3).GetChild(4).position;
        Vector3 gunnerTank6 = gameObject.transform.GetChild(3).GetChild(5).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -120) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank5, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 120) * speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -120) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject6 = Instantiate(Fire, gunnerTank6, Quaternion.identity);
        newGameObject6.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 120) * speedFire;
        newGameObject6.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject6.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject6.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// One BigFire bullet at 1.3 times speed, 1.5 times damage and 100 extra bullet health; the
    /// factor 2 doubles the cooldown.
    /// </summary>
    public void InstantiateSniper()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;

        GameObject newGameObject = Instantiate(BigFire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire * 1.3f;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        // Convert.ToInt32 rounds halves to even: BulletDamage 5 gives 7.5, rounded to 8;
        // BulletDamage 7 gives 10.5, rounded to 10.
        newGameObject.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 1.5f);
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth + 100;

        changeSpeedInstantiateFire = 2;
    }
    /// <summary>
    /// Two BigFire bullets from muzzles 0 and 1 at 1.5 times speed, otherwise as the sniper shot.
    /// </summary>
    public void InstantiateDoubleSniper()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;

        GameObject newGameObject = Instantiate(BigFire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 1.5f);
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth + 100;

        GameObject newGameObject3 = Instantiate(BigFire, gunnerTank2, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 1.5f);
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth + 100;

        changeSpeedInstantiateFire = 2;
    }
    /// <summary>
    /// One BigBigFire bullet at 1.5 times speed, double damage and 200 extra bullet health, with
    /// the doubled cooldown.
    /// </summary>
    public void InstantiateBigSniper()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;

        GameObject newGameObject = Instantiate(BigBigFire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 2);
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth + 200;

        changeSpeedInstantiateFire = 2;
    }
    /// <summary>
    /// Three parallel sniper bullets from muzzles 0 to 2 at 1.5 times speed.
    /// </summary>
    public void InstantiateTripleSniper()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;

        GameObject newGameObject1 = Instantiate(BigFire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 1.5f);
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth + 100;

        GameObject newGameObject2 = Instantiate(BigFire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 1.5f);
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth + 100;

        GameObject newGameObject3 = Instantiate(BigFire, gunnerTank3, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 1.5f);
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth + 100;

        changeSpeedInstantiateFire = 2;
    }
    /// <summary>
    /// Two big-sniper bullets from muzzles 0 and 1, same stats as the single big sniper.
    /// </summary>
    public void InstantiateBigHunterSniper()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;

        GameObject newGameObject = Instantiate(BigBigFire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 2);
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth + 200;

        GameObject newGameObject3 = Instantiate(BigBigFire, gunnerTank2, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = speedFire * 1.5f;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = System.Convert.ToInt32(BulletDamage * 2);
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth + 200;

        changeSpeedInstantiateFire = 2;
    }
    /// <summary>
    /// Same single bullet as the basic shot; only the 0.6 factor differs, e.g. Reload 2 gives 1.2 s
    /// between shots.
    /// </summary>
    public void InstantiateMachine()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;

        GameObject newGameObject = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth;

        changeSpeedInstantiateFire = 0.6f;
    }
    /// <summary>
    /// Single bullet at double damage with a 0.4 cooldown factor.
    /// </summary>
    public void InstantiateDestroyer()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;

        GameObject newGameObject = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = BulletDamage * 2;
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth;

        changeSpeedInstantiateFire = 0.4f;
    }
    /// <summary>
    /// The same -45, 0, +45 spread as TripleShot at normal damage, with the 0.4 factor.
    /// </summary>
    public void InstantiateDestroyer3()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;

        GameObject newGameObject = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject.GetComponent<FireTank>().speed = speedFire;
        newGameObject.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -45) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject6 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject6.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 45) * speedFire;
        newGameObject6.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject6.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject6.GetComponent<FireTank>().HealthBullet = BulletHealth;
        changeSpeedInstantiateFire = 0.4f;
    }
    /// <summary>
    /// The four-way layout of QuadTank at double damage, factor 0.5.
    /// </summary>
    public void InstantiateDestroyer4()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage * 2;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -90) * speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage * 2;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 90) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage * 2;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = -speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage * 2;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;

        changeSpeedInstantiateFire = 0.5f;
    }
    /// <summary>
    /// Four parallel bullets from muzzles 0 to 3 with factor 0.6; the Gunner path also uses it at
    /// tier 45.
    /// </summary>
    public void InstantiateGunner()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;

        changeSpeedInstantiateFire = 0.6f;
    }
    /// <summary>
    /// One bullet forward from muzzle 0 and one backward from muzzle 1.
    /// </summary>
    public void InstantiateFlankGuard()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = -speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Forward from muzzle 0, +165 degrees from muzzle 2 and -165 from muzzle 1, giving two rear
    /// shots 30 degrees apart.
    /// </summary>
    public void InstantiateTriAngle()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 165) * speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -165) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }

    /// <summary>
    /// The three TriAngle shots, from muzzles 0, 3 and 2, plus side shots: +90 degrees from muzzle
    /// 4 and -90 from muzzle 1.
    /// </summary>
    public void InstantiateFighter()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;
        Vector3 gunnerTank5 = gameObject.transform.GetChild(3).GetChild(4).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 165) * speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -165) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank5, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 90) * speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -90) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }
    /// <summary>
    /// Forward from muzzle 0 plus four rear shots: plus and minus 165 degrees from muzzles 3 and 2,
    /// plus and minus 150 from muzzles 4 and 1.
    /// </summary>
    public void InstantiateBooster()
    {
        Vector3 gunnerTank1 = gameObject.transform.GetChild(3).GetChild(0).position;
        Vector3 gunnerTank2 = gameObject.transform.GetChild(3).GetChild(1).position;
        Vector3 gunnerTank3 = gameObject.transform.GetChild(3).GetChild(2).position;
        Vector3 gunnerTank4 = gameObject.transform.GetChild(3).GetChild(3).position;
        Vector3 gunnerTank5 = gameObject.transform.GetChild(3).GetChild(4).position;

        GameObject newGameObject1 = Instantiate(Fire, gunnerTank1, Quaternion.identity);
        newGameObject1.GetComponent<FireTank>().speed = speedFire;
        newGameObject1.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject1.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject1.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject2 = Instantiate(Fire, gunnerTank4, Quaternion.identity);
        newGameObject2.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 165) * speedFire;
        newGameObject2.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject2.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject2.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject3 = Instantiate(Fire, gunnerTank3, Quaternion.identity);
        newGameObject3.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -165) * speedFire;
        newGameObject3.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject3.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject3.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject4 = Instantiate(Fire, gunnerTank5, Quaternion.identity);
        newGameObject4.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, 150) * speedFire;
        newGameObject4.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject4.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject4.GetComponent<FireTank>().HealthBullet = BulletHealth;

        GameObject newGameObject5 = Instantiate(Fire, gunnerTank2, Quaternion.identity);
        newGameObject5.GetComponent<FireTank>().speed = Quaternion.Euler(0, 0, -150) * speedFire;
        newGameObject5.GetComponent<FireTank>().IDFire = IDEnemy;
        newGameObject5.GetComponent<FireTank>().Damage = BulletDamage;
        newGameObject5.GetComponent<FireTank>().HealthBullet = BulletHealth;
    }

    /// <summary>
    /// Hands this tank's Point and the given id to GameManager.AddPoint.
    /// </summary>
    public void AddPointEnemy(int IdCollider)
    {
        gameManager.GetComponent<GameManager>().AddPoint(Point, IdCollider);
    }

    /// <summary>
    /// Impulse along the normalized knockback direction, scaled by the time step and BeBodyForce;
    /// in FixedUpdate Time.deltaTime is the fixed step. Example: a 0.02 s step and BeBodyForce 500
    /// give an impulse of 10 per tick. Skipped while Invisible() has removed the body.
    /// </summary>
    public void AddForceEnemy()
    {
        if (GetComponent<Rigidbody2D>() != null)
        {
            GetComponent<Rigidbody2D>().AddForce(1 / _directionCollider.magnitude * _directionCollider * Time.deltaTime * BeBodyForce, ForceMode2D.Impulse);
        }
    }


    /// <summary>
    /// Tells the GameManager by name and by ID that this tank is gone, then destroys it. Destroy
    /// takes effect at the end of the frame, so callers keep running this frame.
    /// </summary>
    public void CheckHealth()
    {
        gameManager.GetComponent<GameManager>().AddMoreEnemy(transform.name);
        gameManager.GetComponent<GameManager>().RemoveEnemy(IDEnemy);
        Destroy(gameObject);
    }

    /// <summary>
    /// Delegates to Health.decreaseHealth with no arguments.
    /// </summary>
    public void MinusHealth()
    {
        health.decreaseHealth();
    }
    /// <summary>
    /// Shows TotalPoint on the TextPoint mesh.
    /// </summary>
    public void ShowTextPoint()
    {
        if (gameObject != null)
        {
            TextPoint.GetComponent<TextMesh>().text = TotalPoint.ToString();
        }
    }

    /// <summary>
    /// Turns randomGun into a full upgrade chain by setting the root, the tier-30 branch and the
    /// tier-45 leaf together; case 10 sets only MachineGun and Gunner. Any other value leaves every
    /// flag false, and from level 15 on no fire method or gun swap matches. Flags are only set
    /// here, never cleared.
    /// </summary>
    public void TreeBoolUpgrade()
    {
        switch (randomGun)
        {
            case 1:
                Triplet = true;
                TripleShot = true;
                Twin = true;
                break;
            case 2:
                PentaShot = true;
                TripleShot = true;
                Twin = true;
                break;
            case 3:
                OctoTank = true;
                QuadTank = true;
                Twin = true;
                break;
            case 4:
                OctoTank = true;
                TwinFlank = true;
                Twin = true;
                break;
            case 5:
                TripleTwin = true;
                TwinFlank = true;
                Twin = true;
                break;
            case 6:
                TripleSniper = true;
                DoubleSniper = true;
                Sniper = true;
                break;
            case 7:
                BigHunterSniper = true;
                BigSniper = true;
                Sniper = true;
                break;
            case 8:
                Destroyer3 = true;
                Destroyer = true;
                MachineGun = true;
                break;
            case 9:
                Destroyer4 = true;
                Destroyer = true;
                MachineGun = true;
                break;
            case 10:
                Gunner = true;
                MachineGun = true;
                break;
            case 11:
                Fighter = true;
                TriAngle = true;
                FlankGuard = true;
                break;
            case 12:
                Booster = true;
                TriAngle = true;
                FlankGuard = true;
                break;
            case 13:
                OctoTank = true;
                QuadTank = true;
                FlankGuard = true;
                break;
            case 14:
                OctoTank = true;
                TwinFlank = true;
                FlankGuard = true;
                break;
            case 15:
                TripleTwin = true;
                TwinFlank = true;
                FlankGuard = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps the same flag chain used for firing to a ListGun index for the current tier: 1 to 4 at
    /// tier 15, 5 to 14 at tier 30, 15 to 26 at tier 45. Shared guns share an index, e.g. 17 for
    /// OctoTank on the Twin path from either branch, 25 on the FlankGuard path, and 11 for Gunner
    /// in both higher tiers.
    /// </summary>
    public void ChangeGun()
    {
        if (level >= 15 && level < 30)
        {
            if (Twin)
            {
                UpgradeGun(1);
            }
            else if (Sniper)
            {
                UpgradeGun(2);
            }
            else if (MachineGun)
            {
                UpgradeGun(3);
            }
            else if (FlankGuard)
            {
                UpgradeGun(4);
            }

        }
        else if (level >= 30 && level < 45)
        {

            if (Twin)
            {
                if (TripleShot)
                {
                    UpgradeGun(5);
                }
                else if (QuadTank)
                {
                    UpgradeGun(6);
                }
                else if (TwinFlank)
                {
                    UpgradeGun(7);
                }
            }
            else if (Sniper)
            {
                if (DoubleSniper)
                {
                    UpgradeGun(8);
                }
                else if (BigSniper)
                {
                    UpgradeGun(9);
                }
            }
            else if (MachineGun)
            {
                if (Destroyer)
                {
                    UpgradeGun(10);
                }
                else if (Gunner)
                {
                    UpgradeGun(11);
                }
            }
            else if (FlankGuard)
            {
                if (TriAngle)
                {
                    UpgradeGun(12);
                }
                else if (QuadTank)
                {
                    UpgradeGun(13);
                }
                else if (TwinFlank)
                {
                    UpgradeGun(14);
                }
            }
        }
        else if (level >= 45)
        {
            if (Twin)
            {
                if (TripleShot)
                {
                    if (Triplet)
                    {
                        UpgradeGun(15);
                    }
                    else if (PentaShot)
                    {
                        UpgradeGun(16);
                    }
                }
                else if (QuadTank)
                {
                    if (OctoTank)
                    {
                        UpgradeGun(17);
                    }
                }
                else if (TwinFlank)
                {
                    if (TripleTwin)
                    {
                        UpgradeGun(18);
                    }
                    else if (OctoTank)
                    {
                        UpgradeGun(17);
                    }
                }
            }
            else if (Sniper)
            {
                if (DoubleSniper)
                {
                    if (TripleSniper)
                    {
                        UpgradeGun(19);
                    }
                }
                else if (BigSniper)
                {
                    if (BigHunterSniper)
                    {
                        UpgradeGun(20);
                    }
                }
            }
            else if (MachineGun)
            {
                if (Destroyer)
                {
                    if (Destroyer3)
                    {
                        UpgradeGun(21);
                    }
                    else if (Destroyer4)
                    {
                        UpgradeGun(22);
                    }
                }
                else if (Gunner)
                {
                    UpgradeGun(11);
                }
            }
            else if (FlankGuard)
            {
                if (TriAngle)
                {
                    if (Fighter)
                    {
                        UpgradeGun(23);
                    }
                    else if (Booster)
                    {
                        UpgradeGun(24);
                    }
                }
                else if (QuadTank)
                {
                    if (OctoTank)
                    {
                        UpgradeGun(25);
                    }
                }
                else if (TwinFlank)
                {
                    if (OctoTank)
                    {
                        UpgradeGun(25);
                    }
                    else if (TripleTwin)
                    {
                        UpgradeGun(26);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the gun at child 3 with ListGun[name], spawned at the tank's position, parented to
    /// the tank and given the old gun's world rotation so its aim does not jump.
    /// </summary>
    public void UpgradeGun(int name)
    {
        Vector3 angles = transform.GetChild(3).rotation.eulerAngles;
        // Destroy is deferred to the end of the frame, so the old gun stays child 3 until then;
        // the new gun, added as the last child, becomes child 3 afterwards only if the old gun was
        // the last child.
        Destroy(transform.GetChild(3).gameObject);
        Vector3 position = transform.position;
        GameObject newGun = Instantiate(ListGun[name], position, Quaternion.identity);
        newGun.transform.parent = gameObject.transform;
        newGun.transform.rotation = transform.rotation;
        // Euler angles read before the destroy restore the old world orientation.
        newGun.transform.rotation = Quaternion.Euler(angles);
    }

    /// <summary>
    /// Ramming: on contact with a player or item, push it away from this tank, deal BodyDamage, and
    /// if that drops it to zero or below, credit its Point to IDEnemy and remove it.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Collider = collision.gameObject;
            // The direction points from this tank to the player, so the push drives the player
            // away; HealthPlayer receives the same three knockback fields this class uses for
            // itself.
            Collider.GetComponent<HealthPlayer>()._directionCollider = Collider.transform.position - transform.position;
            Collider.GetComponent<HealthPlayer>().checkAddForceCollider = true;
            Collider.GetComponent<HealthPlayer>().BeBodyForce = BodyForce;
            Collider.GetComponent<HealthPlayer>().decreaseHealthBodyEnemy(BodyDamage);
            // Death is read from MainTank.Cur_Health after damage went through HealthPlayer, so
            // the player needs both components.
            if (Collider.GetComponent<MainTank>().Cur_Health <= 0)
            {
                gameManager.GetComponent<GameManager>().AddPoint(Collider.GetComponent<MainTank>().Point, IDEnemy);
                Collider.GetComponent<MainTank>().DestroyMainTank();
            }
        }
        if (collision.gameObject.tag == "Item")
        {
            Collider = collision.gameObject;
            Collider.GetComponent<Item>()._directionCollider = Collider.transform.position - transform.position;
            Collider.GetComponent<Item>().checkAddForceCollider = true;
            Collider.GetComponent<Item>().BeBodyForce = BodyForce;
            // Damage goes through the item's Health component; the kill check then reads
            // Item.CurrentHealth.
            Collider.GetComponent<Health>().decreaseHealthBodyEnemy(BodyDamage);
            if (Collider.GetComponent<Item>().CurrentHealth <= 0)
            {
                gameManager.GetComponent<GameManager>().AddPoint(Collider.GetComponent<Item>().Point , IDEnemy);
                Destroy(Collider);
            }
        }
    }

    /// <summary>
    /// Takes the tank out of play without destroying it: FixedUpdate stops, both colliders switch
    /// off so no contacts arrive, the Rigidbody2D is removed and the bar is hidden. Disabling the
    /// script does not stop running coroutines, so cooldown flags still re-arm.
    /// </summary>
    public void Invisible()
    {
        this.enabled = false;
        // The tank must have both a CircleCollider2D and a BoxCollider2D.
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(GetComponent<Rigidbody2D>());
        HealthBar.SetActive(false);
    }

    /// <summary>
    /// Brings the tank back. A tank already at zero health is handed to CheckHealth, and because
    /// Destroy is deferred the rest still runs this frame.
    /// </summary>
    public void Visible()
    {
        if (CurrentHealth <= 0)
        {
            CheckHealth();
        }
        this.enabled = true;
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;
        if (GetComponent<Rigidbody2D>() == null)
        {
            // Added only when missing, since Invisible() destroyed it; the new body gets zero
            // gravity so it does not fall, and angular drag 1, with other settings at their
            // defaults.
            gameObject.AddComponent<Rigidbody2D>();
            GetComponent<Rigidbody2D>().gravityScale = 0;
            GetComponent<Rigidbody2D>().angularDrag = 1;
        }
        HealthBar.SetActive(true);
    }

    /// <summary>
    /// Re-arms direction changes 3 s after each one, in scaled game time.
    /// </summary>
    IEnumerator WaitForChangeDirectionRun()
    {
        yield return new WaitForSeconds(3);
        checkChangeDirectionRun = true;
    }
    /// <summary>
    /// Re-arms health regeneration after 1 s, giving one heal per second.
    /// </summary>
    IEnumerator WaitForAddPointAuto()
    {
        yield return new WaitForSeconds(1);
        checkAddHelthAuto = true;
    }
    /// <summary>
    /// The wait length is computed when the coroutine starts: factor 0.6 and Reload 2 give 1.2 s.
    /// </summary>
    IEnumerator WaitForCheckFire()
    {
        yield return new WaitForSeconds(1.0f * changeSpeedInstantiateFire * Reload);
        checkFire = true;
    }
    /// <summary>
    /// Allows a new chase wobble once per second.
    /// </summary>
    IEnumerator WaitForCheckRotateFire()
    {
        yield return new WaitForSeconds(1);
        checkRotateFire = true;
    }
    /// <summary>
    /// Ends knockback 0.5 s after this timer started; the extra timers started on later ticks
    /// finish afterwards and clear the flag again, even if a new knockback began meanwhile.
    /// </summary>
    IEnumerator WaitForCheckTimeAddForce()
    {
        yield return new WaitForSeconds(0.5f);
        checkAddForceCollider = false;
    }
}
