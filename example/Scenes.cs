using System;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Lays out each scene that the scripts expect, as the engine's loader would: placeholder objects with
/// the names, tags and fields the scripts use, no art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["start"] = () =>
        {
            Obj("MainLogic").AddComponent<MainLogic>();
            var menu = Obj("Menu");
            var intro = Obj("introduction", parent: menu);
            intro.SetActive(false);
            var pages = menu.AddComponent<gameManager>();
            (pages.introduction, pages.in_1, pages.in_2, pages.in_3) = (intro, Obj("in_1", parent: intro), Obj("in_2", parent: intro), Obj("in_3", parent: intro));
            menu.AddComponent<StartPageControl>().introduction = intro;
        };
        Engine.scenes["testRoom"] = () =>
        {
            // First in the script order: on the first entry it spawns Data, which the others read in their Start.
            Obj("InitSettings").AddComponent<InitSettings>().data = DataPrefab();
            var portal = Obj("Portal", tag: "Portal");
            // Four floors (y 1, 4, 7, 10) of four portals, two on each side of the corridor (x -42 and -32).
            for (int i = 0; i < 16; i++) Col(Obj("Portal" + i, i % 2 == 0 ? -42 : -32, 1 + 3 * (i / 4), 4 + 6 * (i / 2 % 2), portal), 1);
            var player = Obj("Player", -37, 1, 0, tag: "Player");
            Col(player, 0.5f);
            player.AddComponent<Animator>().transitions["Pick"] = ("PickUp", 1);
            player.AddComponent<PlayerControl>();
            player.AddComponent<PlayerPosReset>();
            var lights = Obj("LightManager");
            for (int i = 0; i < 4; i++) Obj("Light" + (i + 1), parent: lights).SetActive(i == 0);
            lights.AddComponent<LightManager>();
            Obj("SceneManager").AddComponent<SceneManager>();
            var door = Obj("Door", -37, 1, 16, tag: "Door");
            Col(door, 1);
            door.AddComponent<DoorControl>();
            Obj("Frame", parent: door);
            foreach (var leaf in new[] { "LeftLeaf", "RightLeaf" })
            {
                var animation = Part<Animation>(leaf, door);
                foreach (var clip in new[] { "leftOpen", "rightOpen", "leftClose", "rightClose" }) animation.clips[clip] = 1;
            }
            // Looks straight down on the corridor.
            var camera = Obj("Main Camera", -37, 20, 8, tag: "MainCamera");
            camera.transform.rotation = Quaternion.Euler(90, 0, 0);
            camera.AddComponent<Camera>();
            Hud();
        };
        foreach (var room in new[] { "room1", "room2", "room3", "toilet" })
            Engine.scenes[room] = () =>
            {
                Shared();
                Player2(0, 1, 0);
                for (int i = 1; i <= 3; i++) Generator(i * 3);
                Exit(-4);
                Hud();
            };
        Engine.scenes["attack"] = () =>
        {
            Shared();
            var player = Obj("Player", 0, 1, 0, tag: "Player");
            Col(player, 0.5f);
            var logic = player.AddComponent<PlayerLogic>();
            logic.fire_or_not = logic.shield_or_not = true;
            logic.firePoint = logic.sheildPoint = Obj("firePoint", 0, 1, 1, player).transform;
            (logic.bulletPrefab, logic.shieldPrefab) = (Bullet("Bullet"), Prefab("Shield"));
            (logic.audioSource1, logic.audioSource2) = (player.AddComponent<AudioSource>(), player.AddComponent<AudioSource>());
            var shot = Shot();
            var bullets = Obj("Bullets");
            // Enemy2 patrols the floor above.
            Enemy("Enemy1", 1, shot, bullets);
            Enemy("Enemy2", 4, shot, bullets);
            var turret = Obj("Turret", 0, 1, 14);
            turret.transform.rotation = Quaternion.Euler(0, 180, 0);
            var logic2 = turret.AddComponent<EnemyLogic>();
            (logic2.fireInterval, logic2.AttackPrefab, logic2.bulletFolder) = (3, shot, turret.transform);
            logic2.firePoint2 = Obj("TurretFirePoint", 0, 1, 13, turret).transform;
            logic2.audioSource = turret.AddComponent<AudioSource>();
            Exit(-4);
        };
        Engine.scenes["boss"] = () =>
        {
            Shared();
            Player2(0, 1, -12);
            var boss = Obj("Boss", 0, 1, 0, tag: "Boss");
            Col(boss, 1.5f);
            boss.AddComponent<NavMeshAgent>().speed = 1;
            var skill = boss.AddComponent<BossSkill>();
            (skill.jsPart, skill.javaPart, skill.csPart, skill.pyPart) = (Obj("jsPart", parent: boss), Obj("javaPart", parent: boss), Obj("csPart", parent: boss), Obj("pyPart", parent: boss));
            foreach (var hit in new[] { "JsHit", "JavaHit", "CsHit", "PyHit" }) Obj(hit, 0, 2, 0, boss);
            skill.firePoint1 = Obj("firePoint1", -2, 1, -2, boss).transform;
            skill.firePoint2 = Obj("firePoint2", 0, 1, -2, boss).transform;
            skill.firePoint3 = Obj("firePoint3", 2, 1, -2, boss).transform;
            var laser = Prefab("Laser", go => Col(go, 2).gameObject.AddComponent<Laser_Trigger>());
            skill.randomObjects = new[] { laser, Prefab("Range", go => Col(go, 3).gameObject.AddComponent<range_skill_trigger>()), laser };
            skill.bossDie = Effect();
            var bars = Obj("BossHP");
            var hp = bars.AddComponent<BossHPControl>();
            (hp.JsBar, hp.JavaBar, hp.CsBar, hp.PyBar) = (Part<Slider>("JsBar", bars), Part<Slider>("JavaBar", bars), Part<Slider>("CsBar", bars), Part<Slider>("PyBar", bars));
            Exit(-16);
        };
        Engine.scenes["gameover"] = () =>
        {
            Shared();
            Obj("PortalToBegin").AddComponent<PortalToBegin>();
        };
        Engine.scenes["preview"] = () =>
        {
            Shared();
            Obj("Preview").AddComponent<PreviousAndNext>().Prefab = new[] { Prefab("Model1"), Prefab("Model2"), Prefab("Model3") };
        };
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static T Part<T>(string name, GameObject parent) where T : Component => Obj(name, parent: parent).AddComponent<T>();

    static Collider Col(GameObject go, float radius)
    {
        var c = go.AddComponent<Collider>();
        c.radius = radius;
        return c;
    }

    static GameObject Prefab(string name, Action<GameObject> setup = null)
    {
        var go = new GameObject(name);
        setup?.Invoke(go);
        return Engine.Prefab(go);
    }

    static GameObject Effect() => Prefab("Effect", go => go.AddComponent<ParticleSystem>());

    /// <summary>The Data prefab, with the empty arrays the engine's loader leaves for empty inspector lists.</summary>
    static GameObject DataPrefab() => Prefab("Data", go =>
    {
        go.tag = "Data";
        var data = go.AddComponent<Data>();
        (data.PortalIndex, data.RandomRoomIndex) = (new int[0], new int[0]);
    });

    /// <summary>What every scene but the first two holds: Global with the Data prefab, and the SceneManager.</summary>
    static void Shared()
    {
        Obj("Global").AddComponent<Global>().data = DataPrefab();
        Obj("SceneManager").AddComponent<SceneManager>();
    }

    static GameObject Bullet(string name) => Prefab(name, go =>
    {
        go.tag = "playerBullet";
        Col(go, 0.25f);
        var bullet = go.AddComponent<BulletLogic>();
        bullet.speed = new Vector3(0, 0, 10);
        bullet.explosionEffect = bullet.hitBoss = bullet.bossDie = Effect();
    });

    static GameObject Shot() => Prefab("Shot", go =>
    {
        Col(go, 0.25f);
        go.AddComponent<AudioSource>();
        var shot = go.AddComponent<EnemyAttackLogic>();
        (shot.speed, shot.lifetime, shot.explosionEffect) = (4, 3, Effect());
        (shot.hit, shot.fire) = (new AudioClip { length = 0.5f }, new AudioClip { length = 0.5f });
    });

    static void Player2(float x, float y, float z)
    {
        var player = Obj("Player", x, y, z, tag: "Player");
        Col(player, 0.5f);
        var control = player.AddComponent<PlayerControl2>();
        control.bulletPoint = Obj("bulletPoint", x, y, z + 1, player);
        control.firePoint = control.firePoint2 = control.sheildPoint = control.bulletPoint.transform;
        (control.bulletPrefab, control.shieldPrefab) = (Bullet("Bullet"), Prefab("Shield"));
        (control.playerskill1, control.playerskill2, control.playerskill3, control.playerskill4) = (Bullet("JsSkill"), Bullet("JavaSkill"), Bullet("CsSkill"), Bullet("PySkill"));
    }

    static void Generator(float z)
    {
        var generator = Obj("ObjGenerator" + z, 0, 1, z);
        Col(generator, 0.5f);
        var g = generator.AddComponent<ObjGenerator>();
        (g.Cs, g.Java, g.Py, g.Js, g.Battery) = (Prefab("Cs"), Prefab("Java"), Prefab("Py"), Prefab("Js"), Prefab("Battery"));
    }

    static void Enemy(string name, float y, GameObject shot, GameObject bullets)
    {
        var enemy = Obj(name, -6, y, 8, tag: "Enemy");
        Col(enemy, 0.5f);
        enemy.AddComponent<NavMeshAgent>().speed = 1.5f;
        var control = enemy.AddComponent<EnemyControl>();
        (control.startPoint, control.endPoint) = (Obj(name + "Start", -6, y, 8).transform, Obj(name + "End", 6, y, 8).transform);
        (control.AttackPrefab, control.bulletFolder, control.deadEffect) = (shot, bullets.transform, Effect());
        control.firePoint2 = Obj(name + "FirePoint", -6, y, 8, enemy).transform;
    }

    static void Exit(float z) => Col(Obj("ToCorridor", 0, 1, z), 1).gameObject.AddComponent<ToCorridor>();

    /// <summary>The HUD: battery and HP icons, the four charge counts with their info panels, and a cooldown fill for F.</summary>
    static void Hud()
    {
        var hud = Obj("HUD");
        var battery = hud.AddComponent<BatteryControl>();
        (battery.hp1, battery.hp2, battery.hp3, battery.BaInfoPanel) = (Obj("hp1", parent: hud), Obj("hp2", parent: hud), Obj("hp3", parent: hud), Obj("BaInfoPanel", parent: hud));
        battery.txNum = Part<TextMeshProUGUI>("txNum", hud);
        var skills = hud.AddComponent<skillControl>();
        (skills.JsNum, skills.JavaNum, skills.CsNum, skills.PyNum) = (Part<TextMeshProUGUI>("JsNum", hud), Part<TextMeshProUGUI>("JavaNum", hud), Part<TextMeshProUGUI>("CsNum", hud), Part<TextMeshProUGUI>("PyNum", hud));
        (skills.JsInfoPanel, skills.JavaInfoPanel, skills.CsInfoPanel, skills.PyInfoPanel) = (Obj("JsInfoPanel", parent: hud), Obj("JavaInfoPanel", parent: hud), Obj("CsInfoPanel", parent: hud), Obj("PyInfoPanel", parent: hud));
        var cd = Obj("SkillCD", parent: hud);
        var timer = cd.AddComponent<remoteCD>();
        (timer.keyCode, timer.coldTime) = (KeyCode.F, 3);
        Part<Image>("fill", cd);
    }
}
