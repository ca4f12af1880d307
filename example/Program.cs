// Does Unity's part for the menu and level 1: builds each scene in code as it would hold it, clicks
// the first level's button, then walks the player right and jumps once, until level 2 loads.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Returns the collider rather than the object, so a caller can chain .gameObject to add a
    /// script to the same object, as the enemy, door and flag lines do.
    /// </summary>
    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static testmission BuildMenu() => Make("Menu", 0, 0).AddComponent<testmission>();

    /// <summary>
    /// Runs from the sceneLoaded handler in Main each time scene 1 loads, a reload after PlayerDied
    /// included, so the level is rebuilt from nothing every time.
    /// </summary>
    static void BuildLevel1()
    {
        var sound = Make("Sound", 0, 0).AddComponent<soundManger>();
        sound.playerJump = new AudioClip { name = "playerJump" };
        sound.playerKill = new AudioClip { name = "playerKill" };
        sound.starCollect = new AudioClip { name = "starCollect" };
        sound.keyCollect = new AudioClip { name = "keyCollect" };
        Make("GamePlayController", 0, 0).AddComponent<gamePlayController>();
        Make("GameController", 0, 0).AddComponent<GameController>().checkpoinPos = new Vector3(10, 0.5f, 0);

        // Centred at x = 12 and 60 wide, the ground spans x from -18 to 42 with its top at y = 0,
        // so the 1-high player placed at y = 0.5 starts resting on it.
        var ground = Make("Ground", 12, -0.5f);
        ground.layer = LayerMask.NameToLayer("Ground");
        Box(ground, 60, 1);

        // An inactive parent makes the particle inactive in the hierarchy, so it gets no messages
        // and no physics, while it stays reachable through deathParticale.
        var prefabs = Make("Prefabs", 0, -50);
        prefabs.SetActive(false);
        var particle = Make("DeathParticle", 0, -50);
        particle.transform.parent = prefabs.transform;

        var player = Make("Player", 0, 0.5f, "Player");
        player.AddComponent<Rigidbody2D>().freezeRotation = true;
        Box(player, 1, 1);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        var script = player.AddComponent<playerScript>();
        // Both checks are made at the player's centre and only then parented; the parent setter
        // keeps the world position, so each ends with a local offset of (0, 0).
        script.gcheck = Make("gcheck", 0, 0.5f).transform;
        script.gcheck1 = Make("gcheck1", 0, 0.5f).transform;
        script.gcheck.parent = script.gcheck1.parent = player.transform;
        script.deathParticale = particle;
        script.defaultspr = new Sprite { name = "default" };
        script.happy = new Sprite { name = "happy" };
        script.surprise = new Sprite { name = "surprise" };
        player.GetComponent<SpriteRenderer>().sprite = script.defaultspr;

        var camera = Make("Main Camera", 0, 2, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ZippyTerrain2DCameraFollow>().target = player.transform;

        // Placed at x = -8, behind a player whose horizontal axis is held at 1 for the whole run.
        Box(Make("Enemy", -8, 0.5f, "Enemy"), 1, 1).gameObject.AddComponent<HoldPosEnemy>();
        Box(Make("Star", 2, 0.5f, "Star"), 0.5f, 0.5f, true);
        Box(Make("Key", 18, 0.5f, "Key"), 0.5f, 0.5f, true);
        // Solid and with no body, the door spans x 20.5 to 21.5 and y 0 to 3, so it stops a player
        // walking along the ground short of the flag at x = 25 while its object stays active.
        Box(Make("Door", 21, 1.5f), 1, 3).gameObject.AddComponent<DoorOpenIfKey>();
        var flag = Box(Make("Flag", 25, 1), 1, 2, true).gameObject;
        flag.AddComponent<Animator>();
        flag.AddComponent<TestLevelChange>();
    }

    static int Main()
    {
        // Subscribed before the menu exists, so the first load of scene 1 is caught.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == 1) BuildLevel1();
        };
        var menu = BuildMenu();
        // This frame awakens and starts the menu script; m0 is called only after it, and the end
        // of the next frame carries out any scene load that m0 requested, running the handler
        // above.
        Engine.Frame();
        menu.m0();
        Engine.Frame();
        Input.SetAxis("Horizontal", 1);
        // At most 1500 frames of 0.02 s, 30 simulated seconds; the loop leaves early once another
        // scene is active, while a reload of scene 1 keeps it going.
        for (int frame = 1; SceneManager.GetActiveScene().buildIndex == 1 && frame <= 1500; frame++)
        {
            // One second in; a pressed key counts as down for that one frame only.
            if (frame == 50) Input.PressKey(KeyCode.Space);
            Engine.Frame(0.02f);
            // Reports once per 50 frames, that is once per simulated second, so frame / 50 runs
            // from 1 to 30.
            if (frame % 50 != 0) continue;
            var player = playerScript.instance;
            var position = player.transform.position;
            // The door reads as closed while its object is active, since OpenDoor deactivates it.
            Console.WriteLine($"{frame / 50,2} s: player at ({position.x:F1}, {position.y:F1}), face {player.GetComponent<SpriteRenderer>().sprite.name}, " +
                $"key {(player.keyCollect ? "collected" : "not collected")}, door {(DoorOpenIfKey.instance.gameObject.activeSelf ? "closed" : "open")}");
        }
        int active = SceneManager.GetActiveScene().buildIndex;
        Console.WriteLine($"level 1 {(active == 2 ? "finished" : "not finished")}, scene {active} active");
        // Exit code 0 only when scene 2 is active at the end.
        return active == 2 ? 0 : 1;
    }
}
