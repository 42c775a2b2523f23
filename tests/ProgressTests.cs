/*
 * Drives a running game through the shared Game base and checks levels, upgrades, gun menus, enemy
 * behaviour and the scoreboard. Each test starts play, usually calls Clear so that nothing near
 * the tank interferes, places enemies with Place, then feeds points through GameManager.AddPoint
 * or real shots. It then reads back levels, bar widths, menu states and enemy flags. Pick and
 * Shoot chain into the gun-path tests: Pick lifts the total to a tier threshold and clicks that
 * tier's menu, and Shoot counts the bullets one Fire step makes. The thresholds 10, 1585, 25210
 * and 150085 open levels 1, 15, 30 and 45, as CheckLevelThresholdsAndTheLevelBar pins.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Levels, upgrades, gun menus, enemies and the scoreboard: points are given as the game gives
/// them, through GameManager.AddPoint, with the player's id 0.
/// </summary>
public class ProgressTests : Game
{
    /// <summary>
    /// Found again on every use rather than cached, so each test reads the manager of the scene it
    /// is running.
    /// </summary>
    static GameManager Manager => Find("GameManager").GetComponent<GameManager>();

    /// <summary>
    /// The amount is an increment, not a total, so callers pass the target minus the current
    /// TotalPoint. An id of 0 credits the player; any other id is an enemy's IDEnemy.
    /// </summary>
    static void Gain(int point, int id = 0) => Manager.AddPoint(point, id);

    static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>
    /// The level bar's x scale, which is the share of the way through the current level. For
    /// example, at 80 points the tank is on level 3, which runs from 73 to 122, so the bar reads
    /// 7/49.
    /// </summary>
    static float Bar => Find("LevelBar").transform.localScale.x;

    static Enemy Named(string name) => Enemies.Single(e => e.name == name);

    /// <summary>
    /// Puts the tank in the middle of the map with no item within 40 and every enemy far off,
    /// out of the camera and out of each other's reach.
    /// </summary>
    static void Clear()
    {
        Player.transform.position = new Vector3(100f, 100f, 0f);
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("Item"))
        {
            // Only items near the tank are removed. The rest stay, so
            // EnemyStopsToShootAnItemInItsCircle can still take one and move it.
            if (Vector3.Distance(item.transform.position, Player.transform.position) < 40f)
            {
                // Unity's Destroy takes effect at the end of the frame, so these items are gone
                // only after the next step.
                Object.Destroy(item);
            }
        }
        Enemy[] enemies = Enemies;
        for (int i = 0; i < enemies.Length; i++)
        {
            // Enemies are lined up at x = 15, 35 apart in y. With five enemies the rows span y 15
            // to 155, and even the nearest rows, at y 85 and 120, lie more than 85 units from the
            // tank at (100, 100).
            enemies[i].transform.position = new Vector3(15f, 15f + 35f * i, 0f);
        }
    }

    static Enemy Place(Enemy enemy, float dx, float dy)
    {
        // The offset is relative to the tank, so a test can reason in distances from the player.
        // The enemy is returned for chaining.
        enemy.transform.position = Player.transform.position + new Vector3(dx, dy, 0f);
        return enemy;
    }

    /// <summary>
    /// Aims up, holds Fire for one step and counts the player's bullets that the shot made.
    /// </summary>
    int Shoot()
    {
        // Aiming one step before firing makes the turret face up first.
        Do("aim 0 1", "wait 0.02");
        // Bullets already in flight are recorded, so only the ones this Fire step makes are
        // counted. Twin, for example, should add 2.
        var before = GameObject.FindGameObjectsWithTag("FirePlayer").ToHashSet();
        Do("fire on", "wait 0.02", "fire off");
        return GameObject.FindGameObjectsWithTag("FirePlayer").Count(b => !before.Contains(b));
    }

    /// <summary>
    /// Raises the player's total to reach a gun tier, sees the tier's menu open and picks.
    /// </summary>
    void Pick(int total, string menu, string button)
    {
        // The gain is the gap to the tier's total, so Pick works from whatever total the tank
        // already has.
        Gain(total - Tank.TotalPoint);
        Do("wait 0.02");
        Assert.True(Find(menu).activeSelf, menu + " is open");
        // A gun menu and the upgrade panel are never shown together at a tier, even though points
        // are unspent.
        Assert.False(Find("UpgradeTank").activeSelf);
        // An empty result means the click produced no reported output.
        Assert.Equal("", Do("click " + menu + " " + button, "wait 0.02"));
        Assert.False(Find(menu).activeSelf, menu + " is closed");
    }

    [Fact]
    public void UpgradePanelOpensWithUnspentPointsAndHidesOnceTheyAreSpent()
    {
        Play();
        Assert.False(Find("UpgradeTank").activeSelf);
        // Level 2 starts at 38 points, and the tank gets one upgrade point per level, hence "+2".
        Gain(38);
        Assert.Equal(2, Tank.level);
        Assert.True(Find("UpgradeTank").activeSelf);
        Assert.Equal("+2", TextOf("PointUpgrade"));

        Do("click UpgradeTank decreaseReload", "wait 1.1");
        Assert.Equal(0.475f, Tank.Reload, 4);
        Assert.True(Find("Reload1").activeSelf);
        Assert.False(Find("Reload2").activeSelf);
        Assert.Equal("+1", TextOf("PointUpgrade"));
        Assert.True(Find("UpgradeTank").activeSelf);

        // Only one point is left, so the MaxHealth click spends it. The BulletSpeed click then
        // finds nothing to spend, and BulletSpeed stays at 20 with BulletSpeed1 hidden.
        Do("click UpgradeTank decreaseMaxHealth", "click UpgradeTank decreaseBulletSpeed");
        Assert.Equal(250f, Tank.Max_Health);
        Assert.Equal(20f, Tank.BulletSpeed);
        Assert.True(Find("MaxHealth1").activeSelf);
        Assert.False(Find("BulletSpeed1").activeSelf);
        Assert.Equal("+0", TextOf("PointUpgrade"));
        // With the points at zero, the panel hides only after a wait, not at the click.
        Do("wait 1.1");
        Assert.False(Find("UpgradeTank").activeSelf);
    }

    [Fact]
    public void AtLevelFifteenTheGunMenuOpensAndTwinFiresTwoBulletsAShot()
    {
        Play();
        Clear();
        Pick(1585, "ChoiceGun", "ButtonTwin");
        Assert.True(Tank.Twin);
        // Child 1 of the player is its gun, and a pick replaces it with the gun of that name.
        Assert.Equal("GunTwin", Player.transform.GetChild(1).name);
        Assert.Equal(2, Shoot());
    }

    [Fact]
    public void SniperPathReachesBigHunterSniperThroughTheThirtyAndFortyFiveMenus()
    {
        Play();
        Clear();
        Pick(1585, "ChoiceGun", "ButtonSniper");
        Pick(25210, "ChoiceSniperGun", "ButtonBigSniper");
        Assert.Equal("GunBigSniper", Player.transform.GetChild(1).name);
        Pick(150085, "ChoiceBigSniperGun", "ButtonBigHunterSniper");
        UIControl ui = Find("UIControl").GetComponent<UIControl>();
        // After the last tier pick, the UI marks level 45 as reached and no gun choice as pending.
        Assert.True(ui.checkLevel45);
        Assert.False(ui.checkChoiceGun);
        Assert.Equal("GunBigHunterSniper", Player.transform.GetChild(1).name);
        Assert.Equal(2, Shoot());
        Assert.True(Find("UpgradeTank").activeSelf);
        // Pick never spends upgrade points, so all 45 earned from levels 0 to 45 are still
        // unspent.
        Assert.Equal("+45", TextOf("PointUpgrade"));
    }

    [Theory]
    [InlineData("ButtonOctoTank", "GunOctoTank", 8)]
    [InlineData("ButtonTripleTwin", "GunTripleTwin", 6)]
    public void FlankGuardTwinFlankMenuAtFortyFiveFiresThePickedPattern(string button, string gun, int bullets)
    {
        Play();
        Clear();
        Pick(1585, "ChoiceGun", "ButtonFlankGuard");
        Pick(25210, "ChoiceFlankGun", "ButtonTwinFlank");
        Pick(150085, "ChoiceTwinFlank1", button);
        Assert.Equal(gun, Player.transform.GetChild(1).name);
        Assert.Equal(bullets, Shoot());
    }

    [Fact]
    public void AGunTierLeftUnpickedKeepsTheGunPickedBeforeIt()
    {
        Play();
        Clear();
        // Jumping straight to level 30 skips the level 15 pick. The tank still fires a single
        // bullet, because no gun was chosen.
        Gain(25210);
        Assert.Equal(30, Tank.level);
        Assert.Equal(1, Shoot());
        // The level 15 menu is still open at level 30, so picking Twin late still works.
        Do("click ChoiceGun ButtonTwin", "wait 1");
        Gain(150085 - Tank.TotalPoint);
        Assert.Equal(45, Tank.level);
        // No menu was clicked at level 45, so Twin's two bullets remain.
        Assert.Equal(2, Shoot());
    }

    [Fact]
    public void EnemyWakesOnlyWhileTheCameraSeesIt()
    {
        Play();
        Clear();
        Do("wait 0.02");
        Enemy enemy = Enemies[0];
        // After Clear the enemy sits out of the camera's view, and an enemy out of view is
        // disabled.
        Assert.False(enemy.enabled);
        // 20 units from the tank the enemy is in view, but 60 units away it is not.
        Place(enemy, 20f, 0f);
        Do("wait 0.02");
        Assert.True(enemy.enabled);
        Place(enemy, 60f, 0f);
        Do("wait 0.02");
        Assert.False(enemy.enabled);
    }

    [Fact]
    public void EnemySpotsThePlayerInItsCircleAndShootsAtIt()
    {
        Play();
        Clear();
        // At 6 units the player lies inside the enemy's spotting circle.
        Enemy enemy = Place(Enemies[0], 6f, 0f);
        Do("wait 0.2");
        Assert.True(enemy.FireEnemyPlayer);
        FireTank[] shots = GameObject.FindGameObjectsWithTag("FireEnemy").Select(b => b.GetComponent<FireTank>())
            .Where(b => b.IDFire == enemy.IDEnemy).ToArray();
        Assert.NotEmpty(shots);
        // Each bullet flies within 5 degrees of the line from where it started to the tank.
        Assert.All(shots, b => Assert.True(Vector3.Angle(b.speed, Player.transform.position - b.posStart) < 5f));
        Do("wait 0.4");
        Assert.True(Tank.Cur_Health < Tank.Max_Health);

        // Past the leash it drops the player, and a wandering tank holds its fire.
        Player.transform.position = enemy.transform.position - new Vector3(20f, 0f, 0f);
        Do("wait 0.1");
        Assert.False(enemy.FireEnemyPlayer);
        Assert.True(enemy.speedFire == Vector2.zero);
    }

    [Fact]
    public void EnemyStopsToShootAnItemInItsCircle()
    {
        Play();
        Clear();
        // The enemy is put 20 units from the tank, so only the item is inside its circle.
        Enemy enemy = Place(Enemies[0], 20f, 0f);
        GameObject item = GameObject.FindGameObjectsWithTag("Item")[0];
        item.transform.position = enemy.transform.position + new Vector3(0f, 6f, 0f);
        Do("wait 0.2");
        Assert.True(enemy.FireItem);
        Assert.True(Vector3.Angle(enemy.speedFire, item.transform.position - enemy.transform.position) < 5f);
        Assert.Contains(GameObject.FindGameObjectsWithTag("FireEnemy"), b => b.GetComponent<FireTank>().IDFire == enemy.IDEnemy);
    }

    [Fact]
    public void EnemyTurnsOnWhoeverShotIt()
    {
        Play();
        Clear();
        Enemy target = Place(Enemies[0], 20f, 0f);
        Enemy other = Place(Enemies[1], 20f, -30f);
        Do("wait 0.04");
        Assert.False(target.FireEnemyPlayer);

        // A bullet of the other enemy, then one of the player, each laid on the target.
        FireTank hit = Object.Instantiate(other.Fire, target.transform.position, Quaternion.identity).GetComponent<FireTank>();
        hit.IDFire = other.IDEnemy;
        hit.Damage = 1;
        Do("wait 0.04");
        Assert.True(Vector3.Angle(target.speedFire, other.transform.position - target.transform.position) < 5f);

        hit = Object.Instantiate(Tank.Fire, target.transform.position, Quaternion.identity).GetComponent<FireTank>();
        hit.IDFire = Tank.IDPlayer;
        hit.Damage = 1;
        Do("wait 0.04");
        Assert.True(Vector3.Angle(target.speedFire, Player.transform.position - target.transform.position) < 5f);
    }

    [Fact]
    public void KilledEnemyComesBackUnderItsNameWithANewIdAndTheKillerGetsItsPoint()
    {
        Play();
        Clear();
        Enemy enemy = Place(Enemies[0], 0f, 6f);
        // With 5 health, the tank's first bullet, fired straight up at the enemy 6 units above,
        // kills it.
        enemy.CurrentHealth = 5f;
        string name = enemy.name;
        int id = enemy.IDEnemy;
        Do("aim 0 1", "wait 0.02", "fire on", "wait 0.5", "fire off");

        Assert.True(enemy == null);
        // A destroyed component compares equal to null in Unity, but its managed fields, such as
        // Point, can still be read.
        Assert.Equal(enemy.Point, Tank.TotalPoint);
        Enemy back = Named(name);
        Assert.NotEqual(id, back.IDEnemy);
        // The old id leaves ListEnemy and the respawn's new id joins it, so the list stays at
        // five.
        Assert.DoesNotContain(Manager.ListEnemy, e => e.GetComponent<Enemy>().IDEnemy == id);
        Assert.Contains(back.gameObject, Manager.ListEnemy);
        Assert.Equal(5, Manager.ListEnemy.Count);
        Assert.Equal(name, back.TextName.GetComponent<TextMesh>().text);
    }

    /// <summary>
    /// Health.OnTriggerEnter2D credits the kill at zero health; the enemy must then die too.
    /// </summary>
    [Fact]
    public void EnemyShotToExactlyZeroHealthDies()
    {
        Play();
        Clear();
        Enemy enemy = Place(Enemies[0], 0f, 6f);
        // Health equal to one bullet's damage makes the first hit leave exactly zero health.
        enemy.CurrentHealth = enemy.Maxhealth = Tank.BulletDamage;
        string name = enemy.name;
        Do("aim 0 1", "wait 0.02", "fire on", "wait 0.5", "fire off");

        Assert.Equal(enemy.Point, Tank.TotalPoint);
        Assert.True(enemy == null, "the enemy credited as killed is still on the map");
        Assert.NotNull(Named(name));
    }

    [Fact]
    public void EnemyGainingPointsLevelsUpAndChangesItsGunAtFifteen()
    {
        Play();
        Clear();
        Enemy enemy = Place(Enemies[0], 20f, 0f);
        // Child 3 of the enemy is its gun. The old transform must be destroyed and replaced once
        // level 15 is reached.
        Transform gun = enemy.transform.GetChild(3);
        Gain(1585, enemy.IDEnemy);
        Assert.Equal(15, enemy.level);
        Assert.Equal("1585", enemy.TextPoint.GetComponent<TextMesh>().text);
        Do("wait 0.06");
        // The expected gun follows whichever of the four path flags the enemy holds.
        string expected = enemy.Twin ? "GunTwin" : enemy.Sniper ? "GunSniper" : enemy.MachineGun ? "GunMachine" : "GunFlankGuard";
        Assert.True(gun == null);
        Assert.Equal(expected, enemy.transform.GetChild(3).name);
    }

    [Fact]
    public void ScoreboardShowsTheTopFiveHighestFirst()
    {
        Do("wait 5");
        Play("Ann");
        // Before any points are gained, Ann tops the board at 0.
        Assert.Contains("Score1: Ann: 0", Do("show"));
        Gain(20, Named("Bob").IDEnemy);
        Gain(70, Named("Max").IDEnemy);
        Gain(50);
        Gain(40, Named("Tom").IDEnemy);
        Gain(30, Named("Lily").IDEnemy);
        string screen = Do("show");
        Assert.Contains("Score1: Max: 70", screen);
        Assert.Contains("Score2: Ann: 50", screen);
        Assert.Contains("Score3: Tom: 40", screen);
        Assert.Contains("Score4: Lily: 30", screen);
        Assert.Contains("Score5: Bob: 20", screen);
    }

    /// <summary>
    /// Each total is reached from the one before it; the bar is the share of the way from this
    /// level's threshold to the next one.
    /// </summary>
    [Fact]
    public void CheckLevelThresholdsAndTheLevelBar()
    {
        Play();
        (int Total, int Level, float Bar)[] steps =
        {
            (9, 0, 0.9f), (10, 1, 0f), (80, 3, 7f / 49f), (1584, 14, 202f / 203f), (1585, 15, 0f),
            (25199, 29, 2054f / 2065f), (25210, 30, 0f), (150084, 44, 9878f / 9879f), (150085, 45, 0f)
        };
        foreach (var step in steps)
        {
            Gain(step.Total - Tank.TotalPoint);
            // The total is paired with the level so that a failing step shows which total it was.
            Assert.Equal((step.Total, step.Level), (step.Total, Tank.level));
            Assert.Equal(step.Bar, Bar, 4);
            Assert.Equal("level " + step.Level, TextOf("TextLevel"));
        }
    }

    /// <summary>
    /// Level 29 runs from 23145 to 25209 points, so a gain that lands on 25200-25209 from a lower
    /// level reaches 29, with the bar near full.
    /// </summary>
    [Fact]
    public void GainLandingJustBelowLevelThirtyStillRaisesTheLevelAndBar()
    {
        Play();
        Gain(1585);
        Gain(25205 - 1585);
        Assert.Equal(29, Tank.level);
        Assert.Equal(2060f / 2065f, Bar, 4);
    }

    [Fact]
    public void GameManagerGivesEnemiesThePlayersLevelsForTheSamePoints()
    {
        Play();
        Enemy enemy = Enemies[0];
        foreach (int total in new[] { 9, 10, 1584, 1585, 25205, 25210, 150084, 150085 })
        {
            int gain = total - Tank.TotalPoint;
            Gain(gain);
            // The enemy gets the same gains as the player, so at each total their levels must
            // match.
            Gain(gain, enemy.IDEnemy);
            Assert.Equal((total, Tank.level), (total, enemy.level));
        }
    }

    /// <summary>
    /// As Enemy.OnTriggerEnter2D decides on spotting the player: below its tier's health floor
    /// (40, 150, 300, 500 from levels 0, 15, 30, 45) it flees; with at least the player's
    /// health it advances unless the player is more than 5 levels higher; with less, only if it
    /// is more than 5 levels higher itself.
    /// </summary>
    [Theory]
    [InlineData(14, 40, 0, 1, true)]
    [InlineData(14, 39, 0, 1, false)]
    [InlineData(15, 150, 0, 1, true)]
    [InlineData(15, 149, 0, 1, false)]
    [InlineData(30, 300, 0, 1, true)]
    [InlineData(30, 299, 0, 1, false)]
    [InlineData(45, 500, 0, 1, true)]
    [InlineData(45, 499, 0, 1, false)]
    [InlineData(0, 100, 5, 100, true)]
    [InlineData(0, 100, 6, 100, false)]
    [InlineData(11, 100, 5, 101, true)]
    [InlineData(10, 100, 5, 101, false)]
    public void EnemyFightsOrFleesBySpottingThePlayer(int level, int health, int playerLevel, int playerHealth, bool forward)
    {
        Play();
        Clear();
        Enemy enemy = Enemies[0];
        enemy.level = level;
        enemy.CurrentHealth = enemy.Maxhealth = health;
        // It holds its fire, so that a weak player lives through the step.
        enemy.checkFire = false;
        // Setting Max_Health alongside Cur_Health fixes the player's health at exactly the tested
        // value. For example, in the row (11, 100, 5, 101) the enemy has less health but is 6
        // levels higher, so it advances; at level 10 it is only 5 higher, so it flees.
        Tank.level = playerLevel;
        Tank.Cur_Health = Tank.Max_Health = playerHealth;
        Place(enemy, 6f, 0f);
        Do("wait 0.06");
        Assert.True(enemy.FireEnemyPlayer);
        Assert.Equal(forward, enemy.runFireForward);
    }
}
