// The host's build settings: scenes 0 (menu), 1 (game) and 2 (game over) built from the real
// scripts, with the fields set that Unity's scene files would set. Positions are on the floor
// (x, z), which the camera shows as the screen's (x, y).
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    // The object whose handlers the buttons call, and what the screen shows.
    public static GameObject Buttons;
    public static GameObject[] Panels;
    public static Text[] Hud;
    public static Slider Health;

    public static void Register()
    {
        Engine.Layers[8] = "Floor";
        Engine.Scenes[0] = Menu;
        Engine.Scenes[1] = Game;
        Engine.Scenes[2] = () => (Buttons = new GameObject("GameOver")).AddComponent<GameOverScreen>();
    }

    public static string Screen() => Engine.Scene switch
    {
        0 => "Menu: " + Panels.First(p => p.activeSelf).name,
        1 => string.Join(" | ", Hud.Select(t => t.text)) + " | Health: " + Health.value,
        _ => "Game over: Retry",
    };

    static void Menu()
    {
        Buttons = new GameObject("Menu");
        Panels = new[] { Child(Buttons, "Main"), Child(Buttons, "Credits") };
        Panels[1].SetActive(false);
        Set(Buttons.AddComponent<MenuManager>(), "pannels", Panels);
    }

    static void Game()
    {
        Buttons = null;
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 20, 0);
        var floor = new GameObject("Floor") { layer = 8 };
        floor.AddComponent<BoxCollider>().size = new Vector3(60, 0.1f, 60);
        floor.transform.position = new Vector3(0, -1, 0);

        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>().isKinematic = true;
        Sphere(player, 0.5f);
        var health = player.AddComponent<PlayerHealth>();
        health.health = 100;
        health.regen = 1;
        var levels = player.AddComponent<PlayerLevelUpSystem>();
        levels.level = 4;
        var trap = Engine.Prefab("Trap");
        trap.AddComponent<TrapScript>();
        Sphere(trap, 1, true);
        var grenade = Engine.Prefab("Grenade");
        grenade.tag = "Zbullet";
        grenade.AddComponent<GranedeScript>();
        grenade.AddComponent<Rigidbody>().useGravity = false;
        grenade.AddComponent<BoxCollider>().isTrigger = true;
        Set(player.AddComponent<PlayerAbilites>(), "trap", trap, "grande", grenade, "spwanLoaction", Child(player, "SpawnLocation", 0, 1.5f).transform,
            "Qcooldown", 5f, "Ecooldown", 5f, "Fcooldown", 30f);
        Set(player.AddComponent<PlayerShooting>(), "bullet", Bullet("Zbullet").AddComponent<BulletPlayer>().gameObject,
            "effect", new[] { Child(player, "MuzzleFlash"), Child(player, "MuzzleLight") });
        player.AddComponent<PlayerMovement>();

        var gm = new GameObject("GM").AddComponent<GM>();
        Set(gm, "playerHealth", health);
        var hud = new GameObject("HUD");
        Hud = new[] { "Level", "Time", "Infected" }.Select(n => Child(hud, n).AddComponent<Text>()).ToArray();
        Health = Child(hud, "Health").AddComponent<Slider>();
        Health.value = health.health;
        Set(hud.AddComponent<GameUI>(), "pU", levels, "gm", gm, "uiText", Hud, "healthSlider", Health, "playerHealth", health);

        var spawner = new GameObject("SpawnManager");
        var police = Officer<Cop_Script, CopTrigger_Script>("Police", "CopActual", 69, Bullet("Bullet").AddComponent<NewBullet_Script>().gameObject,
            (0.25f, "ShootBullet"));
        var swatBullet = Bullet("Bullet").AddComponent<Bullet_Script>();
        swatBullet.B_Speed = 10;
        var swat = Officer<SWAT_Script, SWATDetection_Script>("SWAT", "SWATActual", 2, swatBullet.gameObject, (0.25f, "ShootBullet"), (0.25f, "TimerX"));
        var points = new[] { (12, 12), (-12, 12), (12, -12), (-12, -12) }.Select(p => Child(spawner, "SpawnPoint", p.Item1, p.Item2).transform).ToArray();
        Set(spawner.AddComponent<SpawnManager>(), "playerLevelUpSystem", levels, "police", police, "swat", swat, "SpwanPoints", points);

        var zombie = Zombie(Engine.Prefab("Zombie"));
        foreach (var (x, z) in new[] { (0, 8), (5, 12), (-6, 6), (6, 6), (-8, -4), (8, -4) })
        {
            var civilian = new GameObject("Civilian") { tag = "Civilian" };
            civilian.transform.position = new Vector3(x, 0, z);
            civilian.AddComponent<NavMeshAgent>();
            civilian.AddComponent<Animator>().AddClip("State", 69, 5, (1.05f, "AddScore"), (4.5f, "ZSwitch"));
            civilian.AddComponent<ParticleSystem>();
            Sphere(civilian, 0.5f);
            civilian.AddComponent<Enemy>();
            var script = civilian.AddComponent<Civilian_Script>();
            script.ZombieSwitch = zombie;
            script.PatrolPoint1 = Child(civilian, "PatrolPoint1", x / 4f, z / 4f);
            script.PatrolPoint2 = Child(civilian, "PatrolPoint2", -x / 4f, -z / 4f);
            script.PanicPoint = Child(civilian, "PanicPoint", x, z);
            var sense = Child(civilian, "Sense");
            sense.AddComponent<CivilianTrigger_Script>().CivActual = civilian;
            sense.AddComponent<ParticleSystem>();
            Sphere(sense, 3, true);
        }
    }

    static GameObject Zombie(GameObject zombie)
    {
        zombie.tag = "Zombie";
        var script = zombie.AddComponent<ZOMBOII_Script>();
        script.agent = zombie.AddComponent<NavMeshAgent>();
        script.anim = zombie.AddComponent<Animator>();
        script.anim.AddClip("State", 2, 1, (0.2f, "MeleeStart"), (0.6f, "MeleeStop"));
        Sphere(zombie, 0.5f);
        script.TorsoChild = Child(zombie, "Torso");
        script.TorsoChild.AddComponent<ZOMDetection_Script>().ZomActual = zombie;
        Sphere(script.TorsoChild, 1, true);
        script.Melee = Child(zombie, "Melee", 0, 2.5f);
        script.Melee.tag = "ZBite";
        Sphere(script.Melee, 2, true);
        script.Melee.SetActive(false);
        script.ForwardDir = Child(zombie, "ForwardDir", 0, 5);
        foreach (var x in new[] { -0.5f, 0.5f })
        {
            var part = Child(zombie, "Arm", x);
            part.AddComponent<ZombiePart_Script>().ZomboActual = zombie;
            var body = part.AddComponent<Rigidbody>();
            body.isKinematic = true;
            body.useGravity = false;
            part.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.6f);
        }
        return zombie;
    }

    // A cop or SWAT prefab: it shoots in state 1, dies in its dead state and carries its own zombie.
    static GameObject Officer<T, TSight>(string name, string sightField, int dead, GameObject bullet, params (float, string)[] shooting)
        where T : MonoBehaviour, new() where TSight : MonoBehaviour, new()
    {
        var officer = Engine.Prefab(name);
        officer.tag = "Civilian";
        officer.AddComponent<NavMeshAgent>().speed = 3;
        var anim = officer.AddComponent<Animator>();
        anim.AddClip("State", 1, 0.5f, shooting);
        anim.AddClip("State", dead, 2, (0.5f, "AddScore"), (1.5f, "ZSwitch"));
        officer.AddComponent<ParticleSystem>();
        Sphere(officer, 0.5f);
        var zombie = Zombie(Child(officer, "Zombie"));
        zombie.SetActive(false);
        Set(officer.AddComponent<T>(), "anim", anim, "BulletObj", bullet, "ShootPos", Child(officer, "ShootPos", 0, 0.8f), "ZombieSwitch", zombie);
        var sight = Child(officer, "Sight");
        Sphere(sight, 7, true);
        Set(sight.AddComponent<TSight>(), sightField, officer);
        return officer;
    }

    static GameObject Bullet(string tag)
    {
        var bullet = Engine.Prefab(tag);
        bullet.tag = tag;
        Sphere(bullet, 0.25f, true);
        return bullet;
    }

    static void Sphere(GameObject g, float radius, bool trigger = false)
    {
        var sphere = g.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float z = 0)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.position = parent.transform.position + new Vector3(x, 0, z);
        return child;
    }

    // Sets fields by name, as a scene file does, serialized private ones too.
    static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
    }
}
