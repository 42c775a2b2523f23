using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's tank: sticks, Fire, points from an item, hits, rams, regen, death and the ad after
/// it; then the bullet rules under them.
/// </summary>
public class PlayerTests : Game
{
    const string Ad = "Interstitial ad shown";
    static readonly Vector3 Center = new Vector3(100f, 100f, 0f);
    GameObject[] parked;

    /// <summary>
    /// Plays as Ann with the tank alone at (100, 100): the enemies, spawned on the first step, and
    /// the items are set inactive before the camera comes on.
    /// </summary>
    void PlayAlone()
    {
        Do("type Ann", "click StartPlay Play", "wait 0.02");
        parked = Enemies.Select(e => e.gameObject).Concat(GameObject.FindGameObjectsWithTag("Item")).ToArray();
        foreach (GameObject o in parked)
        {
            o.SetActive(false);
        }
        Player.transform.position = Center;
        Do("wait 2.08");
    }

    /// <summary>
    /// Brings back the first parked object with the tag, at the given place.
    /// </summary>
    GameObject Bring(string tag, Vector3 at)
    {
        GameObject o = parked.First(p => p.tag == tag && !p.activeSelf);
        o.transform.position = at;
        o.SetActive(true);
        return o;
    }

    Enemy FirstEnemy => parked[0].GetComponent<Enemy>();

    /// <summary>
    /// A still bullet of the player (id 0) or of the enemy with that id, set up as their
    /// Instantiate methods set it.
    /// </summary>
    FireTank Shot(int id, float health, Vector3 at, int damage = 5)
    {
        GameObject prefab = id == 0 ? Tank.Fire : FirstEnemy.Fire;
        FireTank fire = Object.Instantiate(prefab, at, Quaternion.identity).GetComponent<FireTank>();
        fire.IDFire = id;
        fire.HealthBullet = health;
        fire.Damage = damage;
        return fire;
    }

    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 1e-3f, expected + 1e-3f);

    static float BarWidth(GameObject bar) => bar.transform.localScale.x;

    [Fact]
    public void LeftStickMovesAtMovementSpeedAndRightStickTurnsTheTank()
    {
        PlayAlone();
        Do("move 0.3 0.4", "wait 1");
        // Half a push still drives at full speed: 10 units a second along (0.6, 0.8).
        Near(Center.x + 0.6f * Tank.MovementSpeed, Player.transform.position.x);
        Near(Center.y + 0.8f * Tank.MovementSpeed, Player.transform.position.y);

        Do("aim -0.8 -0.6", "wait 0.02");
        Near(-0.8f, Player.transform.up.x);
        Near(-0.6f, Player.transform.up.y);
    }

    [Fact]
    public void FireShootsAlongTheAimAtTheReloadRate()
    {
        PlayAlone();
        Tank.changeSpeedInstantiateFire = 0.5f;
        Do("aim 0.3 0.4", "wait 0.1", "fire on", "wait 1.15", "fire off");
        FireTank[] shots = GameObject.FindGameObjectsWithTag("FirePlayer").Select(o => o.GetComponent<FireTank>()).ToArray();
        // A shot at once, then one every changeSpeedInstantiateFire * Reload = 0.25 s.
        Assert.Equal(1 + (int)(1.15f / (Tank.changeSpeedInstantiateFire * Tank.Reload)), shots.Length);
        foreach (FireTank shot in shots)
        {
            Vector2 velocity = shot.GetComponent<Rigidbody2D>().velocity;
            Near(0.6f * Tank.BulletSpeed, velocity.x);
            Near(0.8f * Tank.BulletSpeed, velocity.y);
        }
    }

    [Fact]
    public void ABulletPastDistanceDestroyIsGone()
    {
        PlayAlone();
        Do("aim 1 0", "wait 0.1", "fire on", "wait 0.02", "fire off");
        FireTank shot = GameObject.FindGameObjectWithTag("FirePlayer").GetComponent<FireTank>();
        // 20 units a second against 30: 28 units after 1.4 s, 32 after 1.6 s, within its 3 s.
        Do("wait 1.4");
        Assert.True(shot != null);
        Assert.True(Vector3.Distance(shot.transform.position, shot.posStart) < shot.DistanceDestroy);
        Do("wait 0.2");
        Assert.True(shot == null);
    }

    [Fact]
    public void BulletsThatBreakAnItemGiveItsPointsToThePlayer()
    {
        PlayAlone();
        GameObject item = Bring("Item", Center + new Vector3(8f, 0f, 0f));
        item.GetComponent<Item>().Point = 45;
        // 30 health, 10 a bullet: the third bullet breaks it.
        Do("aim 1 0", "wait 0.1", "fire on", "wait 1.5", "fire off");

        Assert.True(item == null);
        Assert.Equal(45, Tank.TotalPoint);
        Assert.Equal(2, Tank.level);
        // Level 2 runs from 38 to 73 points: 7 of 35.
        Near(0.2f, BarWidth(Find("LevelBar")));
        string screen = Do("show");
        Assert.Contains("TextLevel: level 2", screen);
        Assert.Contains("PlayerScore: 45", screen);
    }

    [Fact]
    public void EnemyBulletsAndRamsHurtThePlayerAndRegenHeals()
    {
        PlayAlone();
        Shot(FirstEnemy.IDEnemy, 5f, Center + new Vector3(0.5f, 0f, 0f), 5);
        Do("wait 0.02");
        Assert.Equal(95f, Tank.Cur_Health);
        Near(0.95f, BarWidth(Tank.GreenBar));

        GameObject enemy = Bring("Enemy", Center + new Vector3(-0.8f, 0f, 0f));
        Do("wait 0.02");
        enemy.SetActive(false);
        Assert.Equal(95f - FirstEnemy.BodyDamage, Tank.Cur_Health);
        Near(0.85f, BarWidth(Tank.GreenBar));
        Do("wait 0.5");
        Assert.True(Player.transform.position.x > Center.x + 1f);

        // One tick a second heals 3 + 5 per HealthRegen point.
        Tank.HealthRegen = 1;
        float before = Tank.Cur_Health;
        Do("wait 1.02");
        Assert.Equal(before + 8f, Tank.Cur_Health);
        Near(Tank.Cur_Health / 100f, BarWidth(Tank.GreenBar));

        // A tick never heals past Max_Health.
        Tank.HealthRegen = 2;
        Tank.Cur_Health = 95f;
        Do("wait 1");
        Assert.Equal(100f, Tank.Cur_Health);
    }

    [Fact]
    public void DeathSavesTheBestScoreUnderTheNameAndShowsTheStartScreen()
    {
        PlayAlone();
        Tank.AddPoint(40);
        Tank.Cur_Health = 5f;
        Shot(FirstEnemy.IDEnemy, 5f, Center, 5);
        Do("wait 0.02");

        Assert.Equal(40, PlayerPrefs.GetInt("Ann"));
        Assert.Equal("Ann", PlayerPrefs.GetString("name"));
        Assert.True(Find("StartPlay").activeSelf);
        string screen = Do("show");
        Assert.Contains("TextName: Ann", screen);
        Assert.Contains("BestScore: BestScore: 40", screen);
    }

    /// <summary>
    /// Kills the tank, played alone, with the ad's draw taken from the seed.
    /// </summary>
    string Die(int seed)
    {
        PlayAlone();
        Tank.Cur_Health = 5f;
        Shot(FirstEnemy.IDEnemy, 5f, Center, 5);
        UnityEngine.Random.InitState(seed);
        return Do("wait 0.02");
    }

    [Fact]
    public void AnInterstitialFollowsADeathWhoseDrawIsBelowThreeTenths()
    {
        Assert.Contains(Ad, Die(3)); // draws 0.294
        Assert.Contains(Ad, Die(1)); // draws 0.249
        Assert.DoesNotContain(Ad, Die(5)); // draws 0.338
    }

    // The rules under the jobs.

    [Fact]
    public void DeathKeepsTheBestScoreOfTheTanksOwnName()
    {
        PlayerPrefs.SetString("name", "Bob");
        PlayerPrefs.SetInt("Bob", 10);
        PlayerPrefs.SetInt("Ann", 60);
        Load(1);
        PlayAlone();
        Tank.AddPoint(40);
        Tank.Cur_Health = 5f;
        Shot(FirstEnemy.IDEnemy, 5f, Center, 5);
        Do("wait 0.02");
        Assert.Equal(60, PlayerPrefs.GetInt("Ann"));
    }

    [Fact]
    public void BulletsOfOtherOwnersWearEachOtherDown()
    {
        PlayAlone();
        int bob = FirstEnemy.IDEnemy;
        int lily = parked[1].GetComponent<Enemy>().IDEnemy;
        FireTank weak = Shot(bob, 4f, new Vector3(40f, 100f, 0f));
        FireTank strong = Shot(0, 10f, new Vector3(40f, 100f, 0f));
        FireTank even1 = Shot(0, 5f, new Vector3(50f, 100f, 0f));
        FireTank even2 = Shot(bob, 5f, new Vector3(50f, 100f, 0f));
        FireTank even3 = Shot(bob, 5f, new Vector3(60f, 100f, 0f));
        FireTank even4 = Shot(lily, 5f, new Vector3(60f, 100f, 0f));
        FireTank same1 = Shot(bob, 5f, new Vector3(70f, 100f, 0f));
        FireTank same2 = Shot(bob, 3f, new Vector3(70f, 100f, 0f));
        FireTank strongFirst = Shot(0, 5f, new Vector3(80f, 100f, 0f));
        FireTank weakSecond = Shot(bob, 3f, new Vector3(80f, 100f, 0f));
        Do("wait 0.02");

        Assert.True(weak == null);
        Assert.Equal(6f, strong.HealthBullet);
        Assert.True(even1 == null && even2 == null);
        Assert.True(even3 == null && even4 == null);
        Assert.Equal(5f, same1.HealthBullet);
        Assert.Equal(3f, same2.HealthBullet);
        Assert.True(weakSecond == null);
        Assert.Equal(2f, strongFirst.HealthBullet);
    }

    [Fact]
    public void AnEdgeZoneBendsABulletOnce()
    {
        PlayAlone();
        // LimitRight, x 190 to 200, bends along (0, 1): 20 at 36.87 degrees off becomes 16.
        FireTank shot = Shot(0, 10f, new Vector3(185f, 100f, 0f));
        shot.speed = new Vector2(12f, 16f);
        Do("wait 0.5");
        Near(0f, shot.speed.x);
        Near(16f, shot.speed.y);

        shot.transform.position = new Vector3(185f, shot.transform.position.y, 0f);
        shot.speed = new Vector2(12f, 16f);
        Do("wait 0.5");
        Assert.Equal(new Vector2(12f, 16f), shot.speed);
    }
}
