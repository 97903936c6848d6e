/*
 * Registers four scenes with the engine, index 0 the menu and 1 to 3 the levels, and builds each
 * one's objects in code, setting public fields as an inspector would. Engine.Load runs a build
 * method while it is building, so no Awake is sent until every object and field below is set; only
 * then are the active objects awoken. Place and Sphere give every object a name, tag and position,
 * and every collider a sphere shape. Level1 and Level2 build identical scenes; Level3 differs only
 * in Bird1Condition.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: builds the menu and the levels in code from the game's classes, with the
/// values an inspector would give their fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The order of these calls sets each scene's index: Boot's Engine.Load(0) builds Menu, and
        // Application.LoadLevel looks scenes up in this list by index or name.
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Level1", () => Level(0));
        Engine.AddScene("Level2", () => Level(0));
        Engine.AddScene("Level3", () => Level(1));
    }

    static GUISkin Skin(params string[] styles)
    {
        return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
    }

    static GUISkin GameSkin()
    {
        // Gives 29 styles, named style 0 to style 28, so customStyles can be indexed from 0 to 28;
        // any higher index throws.
        return Skin(Enumerable.Range(0, 29).Select(i => "style " + i).ToArray());
    }

    /// <summary>
    /// Names within a level are unique, so Engine.Find and the move and show commands, which take
    /// the first match, reach the intended object.
    /// </summary>
    static GameObject Place(string name, float x, float y, float z, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static Collider Sphere(GameObject gameObject, float radius, bool isTrigger = false)
    {
        // isTrigger is set on the patrol points, the ammo kit and the knife; the other spheres
        // here leave it false.
        Collider collider = gameObject.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return collider;
    }

    static void Menu()
    {
        GameObject menu = new GameObject("Menu");
        MenuManager manager = menu.AddComponent<MenuManager>();
        manager.music = menu.AddComponent<AudioSource>();
        manager.guiSkin = GameSkin();
        manager.leaderguiSkin = Skin("leaderboard", "achievements");
        manager.BG = new Texture("BG");
        manager.locked = new Texture("locked");
        manager.bundleID = "com.example.hunting";
        manager.moreAppLink = "https://example.com/more-apps";
    }

    /// <summary>
    /// birdCondition becomes Bird1Condition, the only value that differs between levels: 0 for
    /// Level1 and Level2, 1 for Level3.
    /// </summary>
    static void Level(int birdCondition)
    {
        GameObject managerObject = new GameObject("GameManager");
        GamePlay play = managerObject.AddComponent<GamePlay>();
        play.music = managerObject.AddComponent<AudioSource>();
        play.guiSkin = GameSkin();
        play.blood = new Texture("blood");
        play.texPause = new Texture("pause");
        play.Strip = new Texture("strip");
        play.initialTime = 180;
        play.Bird1 = "Birds: ";
        play.Bird1Condition = birdCondition;

        GameObject player = Place("Player", 0, 0, 0, "Player");
        Sphere(player, 1);
        play.fpsController = player.AddComponent<FPSController>();
        play.fpsInputController = player.AddComponent<FPSInputController>();
        play.gunHandle = player.AddComponent<GunHanddle>();
        play.gunHandle.guns = new Gun[5];
        for (int i = 0; i < 5; i++)
        {
            Gun gun = Place("Gun" + i, 0, 1, 0).AddComponent<Gun>();
            gun.Clip = 10;
            gun.AmmoPack = 30;
            // GunHanddle.GunIndex is static, so whatever value it holds when the level is built
            // picks the one active gun; an index outside 0 to 4 leaves all five inactive, and the
            // inactive guns get no Awake at load.
            gun.gameObject.SetActive(i == GunHanddle.GunIndex);
            play.gunHandle.guns[i] = gun;
        }
        GameObject player2 = Place("Player2", 5, 0, 0);
        // Player2 is inactive at load, so it gets no Awake, Start or Update until something
        // activates it.
        player2.SetActive(false);
        Place("Camera1", 0, 1.6f, 0, "fps2");
        Place("Camera2", 5, 1.6f, 0, "fps1");
        Player1ActiveShow2 follower = new GameObject("Follower").AddComponent<Player1ActiveShow2>();
        follower.player1 = player;
        follower.player2 = player2;
        new GameObject("Destinations").AddComponent<CheckDestinationPoints>().healthCounter = 3;

        GameObject apache = Place("Apache", 0, 10, -100);
        HeliActivationAttack attack = apache.AddComponent<HeliActivationAttack>();
        attack.gunEnd = attack.MuzzlePos = apache.transform;
        // Engine.Prefab takes Bullet out of the scene's object list, so Find and the frame loop
        // never see it; it and Muzzle are there to be copied by Instantiate.
        attack.bullet = Engine.Prefab(new GameObject("Bullet")).AddComponent<Rigidbody>();
        attack.bullet.useGravity = false;
        attack.Muzzle = Engine.Prefab(new GameObject("Muzzle"));
        attack.moveSpeed = 10;
        attack.runningSpeedFactor = 1;
        attack.rotationSpeed = 2;
        attack.apartDistance = 30;
        attack.attackDistance = 60;
        HeliDestroy destroy = apache.AddComponent<HeliDestroy>();
        destroy.heliattack = attack;
        // Fire, Smoke and ApacheBody are separate objects at the Apache's starting position, not
        // made its children here; Smoke starts inactive.
        destroy.fire = Place("Fire", 0, 10, -100);
        destroy.smoke = Place("Smoke", 0, 10, -100);
        destroy.smoke.SetActive(false);
        destroy.forMaterial = Place("ApacheBody", 0, 10, -100);
        destroy.forMaterial.AddComponent<Renderer>().material = new Material("apache");
        destroy.newone = new Material("burnt");
        Rigidbody body = apache.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.FreezeAll;
        Sphere(apache, 3);

        HeliMovements patrol = Place("Patroller", 0, 30, 150).AddComponent<HeliMovements>();
        // Three PatrolPoint-tagged points, each with a radius-3 trigger sphere; target holds their
        // transforms in order 0, 1, 2.
        patrol.target = new[] { Place("PatrolPoint0", 100, 30, 100, "PatrolPoint"), Place("PatrolPoint1", -100, 30, 100, "PatrolPoint"), Place("PatrolPoint2", 0, 30, 250, "PatrolPoint") }
            .Select(p => Sphere(p, 3, true).transform).ToArray();
        patrol.moveSpeed = 8;
        patrol.rotationSpeed = 1;
        patrol.runningSpeedFactor = 1;
        patrol.flyingAnimation = new AnimationClip("fly");
        patrol.gameObject.AddComponent<Animation>();
        Sphere(patrol.gameObject, 2);

        Place("Terrain", 0, 2, 0).AddComponent<Terrain>();
        PatrolingEnemy walker = Place("Walker", 50, 5, 50).AddComponent<PatrolingEnemy>();
        // Four waypoints at the corners of an 8 by 8 square, from (50, 50) to (58, 58), at the
        // Terrain's height of 2; the Walker starts 3 above them.
        walker.target = new[] { Place("Waypoint0", 50, 2, 50), Place("Waypoint1", 58, 2, 50), Place("Waypoint2", 58, 2, 58), Place("Waypoint3", 50, 2, 58) }
            .Select(p => p.transform).ToArray();
        walker.moveSpeed = 3;
        walker.rotationSpeed = 5;
        walker.runningSpeedFactor = 1;
        walker.PatrolAnimation = new AnimationClip("walk");
        walker.attackAnimation = new AnimationClip("attack");
        walker.gameObject.AddComponent<Animation>();

        GameObject kit = Place("AmmoKit", 40, 0, 40);
        kit.AddComponent<PickGuns>().dis = new Texture("pickgun");
        Sphere(kit, 2, true);

        LeaderboardAchievement achievements = new GameObject("Achievements").AddComponent<LeaderboardAchievement>();
        achievements.Kill1AID = "kill1";
        achievements.Kill5AID = "kill5";
        achievements.Kill10AID = "kill10";
        achievements.Kill20AID = "kill20";
        achievements.Kill50AID = "kill50";
        achievements.Kill100AID = "kill100";
        achievements.Kill200AID = "kill200";
        achievements.Kill500AID = "kill500";
        achievements.Kill1000AID = "kill1000";
        achievements.Kill2000AID = "kill2000";
        achievements.Kill5000AID = "kill5000";
        achievements.Kill10000AID = "kill10000";
        achievements.KillsLID = "kills";

        GameObject knife = Place("Knife", -40, 0, 40);
        knife.AddComponent<KnifehitEnemy>();
        Sphere(knife, 1, true);
        GameObject sparks = Place("Sparks", -50, 0, 40, "Sparks");
        sparks.AddComponent<ParticlesCollision>();
        sparks.AddComponent<ParticleSystem>();
        // A solid radius-1 sphere tagged Rocket, far from the rest of the level.
        Sphere(Place("Rocket", 500, -500, 500, "Rocket"), 1);
    }
}
