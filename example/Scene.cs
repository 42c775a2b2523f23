/*
 * Builds the whole game scene in code. It makes the gun, enemy and bullet prefabs and registers
 * them with SceneRunner.KeepAsPrefab, then creates the GameManager, the ads object, four border
 * triggers, randomly placed items, the canvas with its hidden panels and menus, and the player.
 * The guns are built first because both the enemy prefab and the player hold the same array.
 * Canvas panels are built before UIControl and StartPlay, which receive references to them, and
 * the player comes last because it needs UIControl, UpgradeTank and LevelPlayer. Item positions
 * come from UnityEngine.Random, which Program.Main seeds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene built in code, as Unity would load it: every object, component and inspector
/// value is set here, before the Awake pass. Blank placeholder art: a SpriteRenderer on what
/// Unity would draw.
/// </summary>
public static class Scene
{
    // The gun prefabs of ListGun, by the id passed to UpgradeGun, with the number of muzzles
    // that the Instantiate method for that id reads.
    static readonly (string Name, int Muzzles)[] Guns =
    {
        ("Gun", 1), ("GunTwin", 2), ("GunSniper", 1), ("GunMachine", 1), ("GunFlankGuard", 2),
        ("GunTripleShot", 3), ("GunQuadTank", 4), ("GunTwinFlank", 4), ("GunDoubleSniper", 2),
        ("GunBigSniper", 1), ("GunDestroyer", 1), ("GunGunner", 4), ("GunTriAngle", 3),
        ("GunQuadTank", 4), ("GunTwinFlank", 4), ("GunTriplet", 3), ("GunPentaShot", 5),
        ("GunOctoTank", 8), ("GunTripleTwin", 6), ("GunTripleSniper", 3), ("GunBigHunterSniper", 2),
        ("GunDestroyer3", 3), ("GunDestroyer4", 4), ("GunFighter", 5), ("GunBooster", 5),
        ("GunOctoTank", 8), ("GunTripleTwin", 6)
    };

    /// <summary>
    /// The number of items scattered once at build time; Build places no more.
    /// </summary>
    const int ItemCount = 30;

    public static void Build()
    {
        // The index into guns is the gun id that UpgradeGun takes, so the order of Guns must stay
        // as it is.
        GameObject[] guns = new GameObject[Guns.Length];
        for (int i = 0; i < Guns.Length; i++)
        {
            guns[i] = MakeGun(Guns[i].Name, Guns[i].Muzzles);
            SceneRunner.KeepAsPrefab(guns[i]);
        }

        GameObject manager = new GameObject("GameManager");
        manager.tag = "GameManager";
        GameManager gameManager = manager.AddComponent<GameManager>();
        gameManager.EnemyPrefab = MakeEnemy(guns);
        // GameManager.Start spawns one enemy per name here, so five names give five enemies with
        // ids 1 to 5.
        gameManager.NameEnemy = new List<string> { "Bob", "Lily", "Max", "Zoe", "Tom" };

        // Its Start requests the first interstitial ad.
        new GameObject("GoogleMobileAds").AddComponent<GoogleMobileAdsScript>();

        // The map is 200 by 200. The side walls are 10 wide (x from 0 to 10 and 190 to 200) and
        // the top and bottom walls are 6 high. The last vector is (0, 1) on side walls and (1, 0)
        // on top and bottom: the axis that runs along the wall.
        MakeLimit("LimitLeft", new Vector2(5f, 100f), new Vector2(10f, 200f), new Vector2(0f, 1f));
        MakeLimit("LimitRight", new Vector2(195f, 100f), new Vector2(10f, 200f), new Vector2(0f, 1f));
        MakeLimit("LimitBottom", new Vector2(100f, 3f), new Vector2(200f, 6f), new Vector2(1f, 0f));
        MakeLimit("LimitTop", new Vector2(100f, 197f), new Vector2(200f, 6f), new Vector2(1f, 0f));

        for (int i = 0; i < ItemCount; i++)
        {
            // The ranges keep items inside the walls with a margin, 15 to 185 across and 8 to 192
            // up, the same ranges GameManager.AddMoreEnemy spawns in.
            MakeItem(new Vector3(Random.Range(15f, 185f), Random.Range(8f, 192f), 0f));
        }

        // The canvas: start screen, loading screen, joysticks, scoreboard, level bar, menus.
        GameObject canvas = new GameObject("Canvas");

        GameObject start = Child(canvas, "StartPlay");
        GameObject input = Child(start, "InputName");
        Text textName = AddText(input, "TextName", "");
        // The field shows its text through TextName, the object that StartPlay receives as
        // TextName.
        input.AddComponent<InputField>().textComponent = textName;
        Text bestScore = AddText(start, "BestScore", "");

        Text loading = AddText(canvas, "Loading", "Loading...");
        loading.gameObject.SetActive(false);
        GameObject joystickLeft = Child(canvas, "JoystickLeft");
        joystickLeft.SetActive(false);
        GameObject joystickRight = Child(canvas, "JoystickRight");
        joystickRight.SetActive(false);

        GameObject listPoint = Child(canvas, "ListPoint");
        List<Text> scores = new List<Text>();
        // Score1 to Score5 match the top five entries that GameManager.UpdateScore passes to
        // UIControl.
        for (int i = 1; i <= 5; i++)
        {
            scores.Add(AddText(listPoint, "Score" + i, ""));
        }
        listPoint.SetActive(false);

        GameObject levelPlayer = Child(canvas, "LevelPlayer");
        UILevelPlayer uiLevelPlayer = levelPlayer.AddComponent<UILevelPlayer>();
        uiLevelPlayer.greenBar = Child(levelPlayer, "LevelBar");
        // The level text starts at "level 0", matching a new tank at level 0.
        uiLevelPlayer.TextLevel = AddText(levelPlayer, "TextLevel", "level 0").gameObject;
        levelPlayer.SetActive(false);

        GameObject upgrade = Child(canvas, "UpgradeTank");
        UpgradeTank upgradeTank = upgrade.AddComponent<UpgradeTank>();
        upgradeTank.HealthRegen = Pips(upgrade, "HealthRegen");
        upgradeTank.MaxHealth = Pips(upgrade, "MaxHealth");
        upgradeTank.BodyDamage = Pips(upgrade, "BodyDamage");
        upgradeTank.BulletSpeed = Pips(upgrade, "BulletSpeed");
        upgradeTank.BulletPenetration = Pips(upgrade, "BulletPenetration");
        upgradeTank.BulletDamage = Pips(upgrade, "BulletDamage");
        upgradeTank.Reload = Pips(upgrade, "Reload");
        upgradeTank.MovementSpeed = Pips(upgrade, "MovementSpeed");
        upgradeTank.PointUpgrade = AddText(upgrade, "PointUpgrade", "+0").gameObject;
        upgrade.SetActive(false);

        GameObject control = Child(canvas, "UIControl");
        UIControl ui = control.AddComponent<UIControl>();
        ui.txtScores = scores;
        ui.LevelPlayer = levelPlayer;
        ui.UpgradeTank = upgrade;
        // Each menu object is named after its script type, so once a menu is active, "click
        // ChoiceBigSniperGun ButtonBigHunterSniper" reaches it.
        ui.ChoiceGun = Menu<ChoiceGun>(control);
        ui.Twin = Menu<ChoiceTwinGun>(control);
        ui.Sniper = Menu<ChoiceSniperGun>(control);
        ui.ManicheGun = Menu<ChoiceManicheGun>(control);
        ui.Flank = Menu<ChoiceFlankGun>(control);
        ui.TripleShot = Menu<ChoiceTripleShotGun>(control);
        ui.QuadTank = Menu<ChoiceQuadTank>(control);
        ui.TwinFlank = Menu<ChoiceTwinFlankGun>(control);
        ui.QuadTank1 = Menu<ChoiceQuadTank1>(control);
        ui.TwinFlank1 = Menu<ChoiceTwinFlank1>(control);
        ui.DoubleSniper = Menu<ChoiceDoubleSniperGun>(control);
        ui.BigSniper = Menu<ChoiceBigSniperGun>(control);
        ui.Destroyer = Menu<ChoiceDestroyerGun>(control);
        ui.TriAngle = Menu<ChoiceTriAngleGun>(control);

        StartPlay startPlay = start.AddComponent<StartPlay>();
        startPlay.TextName = textName.gameObject;
        // InputFail is the InputField object itself, while TextName is its inner text child.
        startPlay.InputFail = input;
        startPlay.BestScore = bestScore.gameObject;
        startPlay.Loading = loading.gameObject;
        startPlay.JoystickLeft = joystickLeft;
        startPlay.JoystickRight = joystickRight;
        startPlay.ListPoint = listPoint;
        startPlay.LevelPlayer = levelPlayer;

        MakePlayer(guns, ui, upgrade, levelPlayer);
    }

    /// <summary>
    /// The player: two children, the body (label, bars, camera) and the gun, both hidden until
    /// Play, which also enables MainTank, HealthPlayer and the collider.
    /// </summary>
    static void MakePlayer(GameObject[] guns, UIControl ui, GameObject upgrade, GameObject levelPlayer)
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>();
        AddBody(player);
        // The collider starts off, so the idle player cannot be hit before Play.
        player.AddComponent<CircleCollider2D>().enabled = false;

        GameObject body = Child(player, "Body");
        GameObject label = Child(body, "UIHealth");
        UIHealth uiHealth = label.AddComponent<UIHealth>();
        uiHealth.nameText = AddTextMesh(label, "PlayerName", 1.3f);
        uiHealth.point = AddTextMesh(label, "PlayerScore", -1.7f);
        // MainTank.OnBecameVisible shows the label once the camera sees the tank.
        label.SetActive(false);
        GameObject blackBar = Bar(body, "BlackBar");
        GameObject greenBar = Bar(body, "GreenBar");
        GameObject camera = Child(body, "Camera");
        // The camera sits 10 units behind the play plane; an orthographic size of 15 shows 30
        // units of height around the tank.
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>().orthographicSize = 15f;
        body.SetActive(false);

        // The player's starting gun is its own one-muzzle object, not an entry of the shared gun
        // prefabs.
        GameObject gun = MakeGun("Gun", 1);
        gun.transform.SetParent(player.transform, false);
        gun.SetActive(false);

        MainTank tank = player.AddComponent<MainTank>();
        tank.BlackBar = blackBar;
        tank.GreenBar = greenBar;
        tank.UIHealth = label;
        tank.UI = ui;
        tank.UpgradeTank = upgrade;
        tank.UILevelPlayer = levelPlayer;
        tank.ListGun = guns;
        // Three bullet sizes, 0.5, 0.8 and 1.2, all tagged FirePlayer, which
        // Health.OnTriggerEnter2D uses to turn a hit enemy on the player.
        tank.Fire = MakeBullet("Fire", "FirePlayer", true, 0.5f);
        tank.BigFire = MakeBullet("BigFire", "FirePlayer", true, 0.8f);
        tank.BigBigFire = MakeBullet("BigBigFire", "FirePlayer", true, 1.2f);
        tank.checkFire = true;
        tank.checkAddHelthAuto = true;
        tank.MovementSpeed = 10f;
        tank.BulletSpeed = 20f;
        tank.Reload = 0.5f;
        tank.changeSpeedInstantiateFire = 1f;
        tank.Max_Health = 100f;
        tank.BulletDamage = 10;
        tank.BulletHealth = 10f;
        tank.BodyDamage = 10;
        tank.enabled = false;

        HealthPlayer health = player.AddComponent<HealthPlayer>();
        health.BodyForce = 30;
        health.enabled = false;
    }

    /// <summary>
    /// The enemy prefab: 0 the sprite that watches the camera, 1 the hit box with its bars,
    /// 2 the name and point labels, 3 the gun.
    /// </summary>
    static GameObject MakeEnemy(GameObject[] guns)
    {
        GameObject enemy = new GameObject("Enemy");
        enemy.tag = "Enemy";
        Rigidbody2D rigidbody = AddBody(enemy);
        // Rotational drag lets an enemy's spin die out, as linear drag from AddBody slows its
        // motion.
        rigidbody.angularDrag = 1f;
        // A trigger circle of radius 12, much wider than the body's box collider.
        CircleCollider2D spot = enemy.AddComponent<CircleCollider2D>();
        spot.isTrigger = true;
        spot.radius = 12f;
        enemy.AddComponent<BoxCollider2D>();

        GameObject look = Child(enemy, "EnemyTank");
        look.AddComponent<SpriteRenderer>();

        GameObject hitBox = Child(enemy, "HitBox");
        // Health expects its enemy's hit box to carry this tag, and it finds the Enemy through
        // GetComponentInParent.
        hitBox.tag = "Health";
        hitBox.AddComponent<CircleCollider2D>().isTrigger = true;
        GameObject blackBar = Bar(hitBox, "BlackBar");
        GameObject greenBar = Bar(hitBox, "GreenBar");
        Health health = hitBox.AddComponent<Health>();
        health.GreenBar = greenBar;

        GameObject label = Child(enemy, "Label");
        GameObject textName = AddTextMesh(label, "EnemyName", 1.3f);
        GameObject textPoint = AddTextMesh(label, "EnemyPoint", -1.7f);
        // The point label starts at "0", the score of a new enemy.
        textPoint.GetComponent<TextMesh>().text = "0";

        GameObject gun = MakeGun("Gun", 1);
        gun.transform.SetParent(enemy.transform, false);

        EnemyCheckCamera check = look.AddComponent<EnemyCheckCamera>();
        check.ParentEnemy = enemy;
        check.healthEnemy = health;

        Enemy script = enemy.AddComponent<Enemy>();
        script.health = health;
        script.HealthBar = hitBox;
        script.BlackBar = blackBar;
        script.GreenBar = greenBar;
        script.TextName = textName;
        script.TextPoint = textPoint;
        script.Gun = gun;
        script.check = look;
        // Clone gives the prefab its own array object, but the entries are the same shared gun
        // prefabs.
        script.ListGun = (GameObject[])guns.Clone();
        // The FireEnemy tag makes Health look up the shooter among GameManager.ListEnemy by the
        // bullet's IDFire.
        script.Fire = MakeBullet("FireEnemy", "FireEnemy", false, 0.5f);
        script.BigFire = MakeBullet("BigFireEnemy", "FireEnemy", false, 0.8f);
        script.BigBigFire = MakeBullet("BigBigFireEnemy", "FireEnemy", false, 1.2f);
        script.checkFire = true;
        script.checkChangeDirectionRun = true;
        script.checkRotateFire = true;
        script.checkAddHelthAuto = true;
        script.MovementSpeed = 5f;
        script.BulletSpeed = 15f;
        script.Reload = 1f;
        script.changeSpeedInstantiateFire = 1f;
        script.changeTimeIstantiateBig = 1f;
        script.Maxhealth = 100f;
        script.BulletDamage = 5;
        script.BulletHealth = 5f;
        script.BodyDamage = 10;
        script.BodyForce = 30;
        // The enemies' Maxhealth of 100 matches the player's Max_Health, while their speed, bullet
        // speed and reload are set lower.
        script.FirstPoint = 100;

        SceneRunner.KeepAsPrefab(enemy);
        return enemy;
    }

    /// <summary>
    /// A gun with its muzzles a little ahead of its centre, spread across.
    /// </summary>
    static GameObject MakeGun(string name, int muzzles)
    {
        GameObject gun = new GameObject(name);
        gun.AddComponent<SpriteRenderer>();
        for (int i = 0; i < muzzles; i++)
        {
            GameObject muzzle = Child(gun, "Muzzle" + i);
            // Muzzles are spaced 0.3 apart and centred on the gun, 1.2 ahead of it. Three muzzles
            // sit at x = -0.3, 0 and 0.3; two at -0.15 and 0.15; one at 0.
            muzzle.transform.localPosition = new Vector3((i - (muzzles - 1) / 2f) * 0.3f, 1.2f, 0f);
        }
        return gun;
    }

    static GameObject MakeBullet(string name, string tag, bool player, float size)
    {
        GameObject bullet = new GameObject(name);
        bullet.tag = tag;
        // The size scales x and y only, so a 0.5 bullet is half the unit sprite.
        bullet.transform.localScale = new Vector3(size, size, 1f);
        bullet.AddComponent<SpriteRenderer>();
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0f;
        bullet.AddComponent<CircleCollider2D>().isTrigger = true;
        FireTank fire = bullet.AddComponent<FireTank>();
        fire.checkFirePlayer = player;
        // DistanceDestroy is 30 for every bullet, player or enemy.
        fire.DistanceDestroy = 30f;
        SceneRunner.KeepAsPrefab(bullet);
        return bullet;
    }

    static void MakeItem(Vector3 position)
    {
        GameObject item = new GameObject("Item");
        item.tag = "Item";
        item.transform.position = position;
        AddBody(item);
        // The collider matches the 1.5 scale of the Square sprite below it.
        item.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);

        GameObject look = Child(item, "Square");
        look.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        look.AddComponent<SpriteRenderer>();
        // Nothing hides an item's bars: they show from the start.
        Bar(item, "BlackBar").SetActive(true);
        GameObject greenBar = Bar(item, "GreenBar");
        greenBar.SetActive(true);

        Item script = item.AddComponent<Item>();
        // Health.Awake takes the item's CurrentHealth at that moment as its maximum, so these 30
        // points are the full bar.
        script.CurrentHealth = 30f;
        script.Point = 10;
        Health health = item.AddComponent<Health>();
        health.GreenBar = greenBar;

        checkSpriteItem check = look.AddComponent<checkSpriteItem>();
        check.item = script;
        check.healthItem = health;
    }

    static void MakeLimit(string name, Vector2 center, Vector2 size, Vector2 speedFire)
    {
        GameObject limit = new GameObject(name);
        limit.tag = "CheckLimited";
        // The Vector2 centre becomes a position with z = 0.
        limit.transform.position = center;
        BoxCollider2D box = limit.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = size;
        limit.AddComponent<LimitMap>().SpeedFireCollider = speedFire;
    }

    /// <summary>
    /// A top-down body: no gravity, and some drag so that it stops when nothing pushes it.
    /// </summary>
    static Rigidbody2D AddBody(GameObject obj)
    {
        Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.drag = 2f;
        return body;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Passing false keeps the child's local transform, so it starts at the parent's origin
        // with no offset.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>
    /// A health bar under a tank or an item, hidden until something shows it.
    /// </summary>
    static GameObject Bar(GameObject parent, string name)
    {
        GameObject bar = Child(parent, name);
        // One unit below the parent's centre, a quarter of the height.
        bar.transform.localPosition = new Vector3(0f, -1f, 0f);
        bar.transform.localScale = new Vector3(1f, 0.25f, 1f);
        bar.AddComponent<SpriteRenderer>();
        bar.SetActive(false);
        return bar;
    }

    static Text AddText(GameObject parent, string name, string text)
    {
        Text component = Child(parent, name).AddComponent<Text>();
        component.text = text;
        return component;
    }

    static GameObject AddTextMesh(GameObject parent, string name, float y)
    {
        GameObject obj = Child(parent, name);
        // A y of 1.3 puts name labels above the tank, and -1.7 puts point labels below it.
        obj.transform.localPosition = new Vector3(0f, y, 0f);
        obj.AddComponent<TextMesh>();
        return obj;
    }

    /// <summary>
    /// Ten upgrade pips of one stat, dark until bought.
    /// </summary>
    static GameObject[] Pips(GameObject parent, string name)
    {
        GameObject[] pips = new GameObject[10];
        for (int i = 0; i < pips.Length; i++)
        {
            // Pip names count from 1, as in "HealthRegen1" to "HealthRegen10".
            pips[i] = Child(parent, name + (i + 1));
            pips[i].SetActive(false);
        }
        return pips;
    }

    /// <summary>
    /// A weapon menu, hidden, named as its script, with its buttons' labels: the methods that
    /// they call.
    /// </summary>
    static GameObject Menu<T>(GameObject parent) where T : MonoBehaviour
    {
        GameObject menu = Child(parent, typeof(T).Name);
        menu.AddComponent<T>();
        // DeclaredOnly leaves out MonoBehaviour's inherited methods, and Public leaves out Awake,
        // so the label lists only button methods. For ChoiceBigSniperGun it reads
        // "ButtonBigHunterSniper".
        IEnumerable<string> buttons = typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Select(m => m.Name).Where(name => name != "ButtonOn" && name != "ButtonOff");
        AddText(menu, typeof(T).Name + "Buttons", string.Join(" ", buttons));
        menu.SetActive(false);
        return menu;
    }
}
