/*
 * Checks the player's numbers: walking speed, the smaller push in the air, jumping, and deaths
 * from the Ammo and Deadly tags. Further tests cover the saved checkpoint, the key and door, face
 * changes from stars and shock zones, a slow-motion zone, springs, and ammo that kills enemies.
 * Tests build the scene with inherited helpers such as Player, Solid, Mover and Make. They drive
 * input through Input.SetAxis and Input.PressKey or through the player's own SetMoveRight and
 * SetJump, and advance time with Run or Engine.Frame before asserting.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : Level
{
    [Fact]
    public void WalksByKeyOrTouchUpToMaxVelocity()
    {
        var player = Player();
        var body = player.GetComponent<Rigidbody2D>();
        Run(0.1f);
        Input.SetAxis("Horizontal", 1);
        Run(1);
        // A full second of pushing must level off between 4 and 4.6, and the same range mirrored
        // to the left.
        Assert.InRange(body.velocity.x, 4, 4.6f);
        body.velocity = new Vector2(0, 0);
        Input.SetAxis("Horizontal", -1);
        Run(1);
        Assert.InRange(body.velocity.x, -4.6f, -4);
        Input.SetAxis("Horizontal", 0);
        body.velocity = new Vector2(0, 0);
        player.SetMoveRight(true);
        Run(1);
        Assert.InRange(body.velocity.x, 4, 4.6f);
        player.stopMoving();
        body.velocity = new Vector2(0, 0);
        // With stopMoving called and velocity zeroed, 0.2 s must add no sideways speed, so neither
        // the touch flag nor the axis may still push.
        Run(0.2f);
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void InTheAirOnlySixtyPercentOfMoveForce()
    {
        var player = Player();
        var body = player.GetComponent<Rigidbody2D>();
        Run(0.1f);
        Input.SetAxis("Horizontal", 1);
        Engine.Frame();
        // One frame of push on the ground is expected to add exactly 30 × 0.02 = 0.6.
        Assert.Equal(30 * 0.02f, body.velocity.x, 3);
        Input.SetAxis("Horizontal", 0);
        // At y 20 the player is off the ground. The frame with the axis at zero adds no push to
        // the velocity measured next.
        player.transform.position = new Vector3(0, 20, 0);
        body.velocity = new Vector2(0, 0);
        Engine.Frame();
        Input.SetAxis("Horizontal", 1);
        Engine.Frame();
        // In the air, one frame of push is expected to add 30 × 0.6 × 0.02 = 0.36, 60% of the
        // ground value.
        Assert.Equal(30 * 0.6f * 0.02f, body.velocity.x, 3);
    }

    [Fact]
    public void JumpsBySpaceOrTouchFromTheGround()
    {
        var player = Player();
        Run(0.1f);
        Input.PressKey(KeyCode.Space);
        Run(0.04f);
        Assert.True(Velocity(player).y > 10);
        Run(3);
        // After 3 s the player is expected back down at a y between 0.45 and 0.55.
        Assert.InRange(player.transform.position.y, 0.45f, 0.55f);
        player.SetJump(true);
        Engine.Frame();
        Assert.True(Velocity(player).y > 10);
        Assert.Same(soundManger.instance.playerJump, player.audioS.lastPlayed);
    }

    [Fact]
    public void NoSecondJumpInTheAirUnlessASpecialTagWasTouched()
    {
        // Starting at y 10 with ground: false, the player must not gain upward speed from Space
        // and keeps falling.
        var player = Player(y: 10, ground: false);
        Run(0.1f);
        Input.PressKey(KeyCode.Space);
        Run(0.04f);
        Assert.True(Velocity(player).y < 0);
        // A specialtag solid placed just right of the falling player, at its current height, is
        // what lets the second press jump in mid-air.
        Solid("ledge", 0.9f, player.transform.position.y, "specialtag");
        Engine.Frame();
        Input.PressKey(KeyCode.Space);
        Run(0.04f);
        Assert.True(Velocity(player).y > 10);
    }

    [Fact]
    public void AmmoKillsThePlayerAndTheLevelStartsOver()
    {
        var player = Player();
        int loaded = -1;
        SceneManager.sceneLoaded += (scene, mode) => loaded = scene.buildIndex;
        var particles = new List<Vector3>();
        // Each call of the probe's late callback adds the positions of all Respawn-tagged objects.
        // Single then requires that exactly one was seen across all frames, at the player's
        // position.
        Make("probe").AddComponent<Probe>().late = () => particles.AddRange(GameObject.FindGameObjectsWithTag("Respawn").Select(g => g.transform.position));
        Run(0.1f);
        Solid("ammo", 0.9f, 0.5f, "Ammo");
        Engine.Frame();
        Assert.True(particles.Single() == player.transform.position);
        Assert.False(player.gameObject.activeSelf);
        Assert.Same(soundManger.instance.playerKill, player.audioS.lastPlayed);
        // loaded stays -1 unless a scene loads, so 0 means the level was loaded again.
        Assert.Equal(0, loaded);
    }

    [Fact]
    public void DeadlyKillsAfterATenthOfASecond()
    {
        var player = Player();
        Solid("spikes", 0, 0.5f, "Deadly", trigger: true);
        // Still alive at 0.08 s and gone by 0.18 s: the kill comes about a tenth of a second after
        // touching.
        Run(0.08f);
        Assert.True(player.gameObject.activeSelf);
        Run(0.1f);
        Assert.False(player.gameObject.activeSelf);
    }

    /// <summary>
    /// A saved Cp of 1 moves the player from x 3 to x 20, and Cp 0 leaves it at 3.
    /// </summary>
    [Theory, InlineData(1, 20), InlineData(0, 3)]
    public void StartsAtTheCheckpointWhenCpIsSaved(int cp, float x)
    {
        PlayerPrefs.SetInt("Cp", cp);
        var player = Player(x: 3);
        Engine.Frame();
        Assert.Equal(x, player.transform.position.x, 3);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void KeyOpensTheDoor(bool door)
    {
        var player = Player();
        // With no door the key is still taken, but keyCollect is expected to stay false.
        var gate = door ? Solid("door", 5, 1.5f) : null;
        gate?.AddComponent<DoorOpenIfKey>();
        var key = Solid("key", 0, 0.5f, "Key", trigger: true);
        Run(0.04f);
        Assert.False(key.activeSelf);
        Assert.Equal(door, player.keyCollect);
        if (door)
        {
            Assert.False(gate.activeSelf);
            Assert.Same(soundManger.instance.keyCollect, player.audioS.lastPlayed);
        }
    }

    [Fact]
    public void StarAndShockZoneChangeTheFace()
    {
        var player = Player();
        var star = Solid("star", 0, 0.5f, "Star", trigger: true);
        Run(0.04f);
        // The face turns happy within 0.04 s, but the star sound only plays during the next 0.2 s.
        // After a further 1.3 s the default face is back.
        Assert.Same(player.happy, Face(player));
        Assert.Null(player.audioS.lastPlayed);
        Run(0.2f);
        Assert.Same(soundManger.instance.starCollect, player.audioS.lastPlayed);
        Run(1.3f);
        Assert.Same(player.defaultspr, Face(player));
        star.SetActive(false);
        var zone = Solid("zone", 0, 0.5f, "ShockSpZone", trigger: true);
        Run(0.04f);
        Assert.Same(player.surprise, Face(player));
        // Moving the zone to x 50 ends the overlap, which must restore the default face.
        zone.transform.position = new Vector3(50, 0, 0);
        Run(0.04f);
        Assert.Same(player.defaultspr, Face(player));
    }

    [Fact]
    public void SlowMotionZone()
    {
        var player = Player();
        var zone = Solid("zone", 0, 0.5f, "pmsChange", trigger: true);
        Run(0.04f);
        var body = player.GetComponent<Rigidbody2D>();
        // Inside the zone the body has mass 0.2 and gravity scale 2, and time runs at a fifth of
        // normal speed. After leaving, only timeScale is checked.
        Assert.Equal((0.2f, 2f, 0.2f), (body.mass, body.gravityScale, Time.timeScale));
        zone.transform.position = new Vector3(50, 0, 0);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpringsPushThePlayerAfterAFifthOfASecondAndEnemiesAtOnce()
    {
        var player = Player(x: 10, y: 1.5f);
        var spring = Solid("spring", 10, 0.5f);
        spring.AddComponent<Animator>();
        spring.AddComponent<springScript>().jumbHeight = 1000;
        var enemySpring = Solid("enemySpring", 20, 0.5f).AddComponent<springScript>();
        enemySpring.gameObject.AddComponent<Animator>();
        enemySpring.enemyJumpHeight = 1000;
        var enemy = Mover("enemy", 20, 1.5f, "Enemy");
        Run(0.1f);
        // At 0.1 s the enemy is already thrown up but the player is not. By 0.22 s the player is
        // too, so the player's push waits about a fifth of a second.
        Assert.True(enemy.velocity.y > 10);
        Assert.True(Velocity(player).y < 1);
        Assert.Equal("spring", spring.GetComponent<Animator>().state);
        Assert.Same(soundManger.instance.spring, spring.GetComponent<AudioSource>().lastPlayed);
        Run(0.12f);
        Assert.True(Velocity(player).y > 10);
    }

    [Fact]
    public void AmmoKillsEnemiesAndThePlayerIsHappyFor1_3Seconds()
    {
        var player = Player();
        var walker = Solid("walker", 30, 3);
        var patrol = walker.AddComponent<movePlatformDirect>();
        patrol.platForm = walker;
        patrol.movespeed = 1;
        patrol.wayPoints = new[] { Make("start", 30, 3).transform, Make("end", 40, 3).transform };
        walker.AddComponent<MovingEnemy>();
        Run(1);
        // At movespeed 1 from x 30, the walker should be near x 31 after one second.
        Assert.InRange(walker.transform.position.x, 30.9f, 31.1f);
        Mover("ammo", walker.transform.position.x, 3.9f, "Ammo");
        Mover("ammo", -50, 1.4f, "Ammo");
        Run(0.04f);
        Assert.False(walker.activeSelf);
        Assert.False(HoldPosEnemy.instance.gameObject.activeSelf);
        // The static flags alrdyHappy and moveEnemyBool are set with the kill and are expected
        // cleared 1.3 s later, along with the happy face.
        Assert.True(HoldPosEnemy.instance.alrdyHappy && MovingEnemy.moveEnemyBool);
        Assert.Same(player.happy, Face(player));
        Run(1.3f);
        Assert.Same(player.defaultspr, Face(player));
        Assert.False(HoldPosEnemy.instance.alrdyHappy || MovingEnemy.moveEnemyBool);
    }
}
