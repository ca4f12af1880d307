// Builds levels in code as their scenes would hold them; every test starts with Engine.Reset().
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Level
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the engine's shared state is reset before
    /// every test.
    /// </summary>
    protected Level() => Engine.Reset();

    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    protected static GameObject Solid(string name, float x, float y, string tag = "Untagged", bool trigger = false, float width = 1, float height = 1)
    {
        var g = Make(name, x, y, tag);
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    protected static Rigidbody2D Mover(string name, float x, float y, string tag = "Untagged") =>
        Solid(name, x, y, tag).AddComponent<Rigidbody2D>();

    // A prefab: kept out of the level under an inactive object.
    protected static GameObject Prefab(string tag)
    {
        // Under an inactive holder the prefab is inactive in the hierarchy, so
        // FindGameObjectsWithTag and Count skip it until copies are made.
        var holder = Make("prefabs");
        holder.SetActive(false);
        var prefab = Make(tag, 0, 0, tag);
        prefab.transform.parent = holder.transform;
        return prefab;
    }

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    protected static void Run(float seconds)
    {
        // Counts 0.02-second steps: for example, Run(1) calls Engine.Frame 50 times.
        for (int i = 0; i < Math.Round(seconds / 0.02); i++) Engine.Frame();
    }

    // The parts of a level that the player needs, and the player standing on the ground at (x, y).
    protected static playerScript Player(float x = 0, float y = 0.5f, bool ground = true)
    {
        var sound = Make("sound").AddComponent<soundManger>();
        sound.playerJump = new AudioClip();
        sound.playerKill = new AudioClip();
        sound.starCollect = new AudioClip();
        sound.keyCollect = new AudioClip();
        sound.spring = new AudioClip();
        Make("gamePlay").AddComponent<gamePlayController>();
        // The checkpoint sits at (20, 0.5), away from the default start at (0, 0.5).
        Make("game").AddComponent<GameController>().checkpoinPos = new Vector3(20, 0.5f, 0);
        // Gives HoldPosEnemy.instance a value, since playerScript clears its alrdyHappy; at x =
        // -50 it stays clear of the player.
        Solid("enemy", -50, 0.5f).AddComponent<HoldPosEnemy>();
        // A 1-high box centred at y = -0.5 has its top at y = 0, so a 1-high player at y = 0.5
        // rests on it.
        if (ground) Solid("ground", 0, -0.5f, width: 200).layer = LayerMask.NameToLayer("Ground");
        var body = Mover("player", x, y, "Player");
        body.freezeRotation = true;
        body.gameObject.AddComponent<SpriteRenderer>();
        body.gameObject.AddComponent<Animator>();
        var player = body.gameObject.AddComponent<playerScript>();
        // Both ground checks share one transform at the player's position, and parenting it to the
        // body keeps it moving with the player.
        player.gcheck = player.gcheck1 = Make("gcheck", x, y).transform;
        player.gcheck.parent = body.transform;
        player.deathParticale = Prefab("Respawn");
        player.defaultspr = new Sprite();
        player.happy = new Sprite();
        player.surprise = new Sprite();
        return player;
    }

    protected static Sprite Face(playerScript player) => player.GetComponent<SpriteRenderer>().sprite;
    protected static Vector2 Velocity(Component c) => c.GetComponent<Rigidbody2D>().velocity;
}

// Looks at the level after Update, before the frame's end can load another scene.
public class Probe : MonoBehaviour
{
    public Action late;
    /// <summary>
    /// late must be set before the first frame runs.
    /// </summary>
    void LateUpdate() => late();
}
