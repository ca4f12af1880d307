/*
 * Tests the level's moving parts and props: waypoint platforms and the patrolling fish, the train
 * and its countdown timer, the water pump and rising wood, props that react to tags touching them,
 * the slow-time stone and turning fan, and the camera follow with a scrolling background. Points
 * builds waypoint transforms at y 0 for the given x values. Train sets up a trainStart with
 * wheels, wheel body and timer text. Toucher makes a kinematic tagged body, and Held a bare
 * Rigidbody2D for props to change. Static flags such as lv2Fish.TimeToCatch,
 * waterLevelhighScript.waterUp and woodLEvelUp.woodSwitch persist, so the tests that use them set
 * them first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Level
{
    static Transform[] Points(params float[] xs) => System.Array.ConvertAll(xs, x => Make("point", x, 0).transform);

    [Fact]
    public void PlatformsGoFromWaypointToWaypointAndStartOver()
    {
        var platform = Make("platform");
        var moving = Make("moving").AddComponent<MovingPlatform>();
        (moving.platForm, moving.movespeed, moving.wayPoints) = (platform, 1, Points(0, 2));
        var other = Make("other", 10, 0);
        var direct = Make("direct").AddComponent<movePlatformDirect>();
        (direct.platForm, direct.movespeed, direct.wayPoints) = (other, 1, Points(10, 12));
        // At speed 1 over points 2 apart, both objects reach the far point by 2.02 s and are back
        // at the start 2 s later. After another 0.5 s they are 0.5 along again, so the route
        // repeats. The script sits on a separate object from platForm, and only platForm is
        // checked.
        Run(2.02f);
        Assert.Equal(2, platform.transform.position.x, 3);
        Assert.Equal(12, other.transform.position.x, 3);
        Run(2);
        Assert.Equal(0, platform.transform.position.x, 3);
        Assert.Equal(10, other.transform.position.x, 3);
        Run(0.5f);
        Assert.Equal(0.5f, platform.transform.position.x, 3);
        Assert.Equal(10.5f, other.transform.position.x, 3);
    }

    [Fact]
    public void TheFishPatrolsSnapsBackAndLeaps()
    {
        lv2Fish.TimeToCatch = false;
        var fish = Make("fish", 5, 5);
        fish.AddComponent<SpriteRenderer>();
        fish.AddComponent<Animator>();
        var lv2 = fish.AddComponent<lv2Fish>();
        lv2.platForm = Make("body").AddComponent<Rigidbody2D>().gameObject;
        (lv2.movespeed, lv2.wayPoints, lv2.timeToUp) = (1, Points(0, 1), Make("up", 3, -2).transform);
        (lv2.currentPoint, lv2.attackSprite, lv2.defaultSprite) = (lv2.wayPoints[0], new Sprite(), new Sprite());
        // Between points 0 and 1 at speed 1, the body is near x 1 at 0.96 s and back near 0 at
        // 1.02 s, so it snaps back instead of walking back.
        Run(0.96f);
        Assert.InRange(lv2.platForm.transform.position.x, 0.9f, 1);
        Run(0.06f);
        Assert.InRange(lv2.platForm.transform.position.x, 0, 0.03f);
        lv2Fish.TimeToCatch = true;
        Engine.Frame();
        // One frame after TimeToCatch is set, the body must sit at timeToUp (3, -2) with
        // fishAttack playing.
        Assert.True(lv2.platForm.transform.position == lv2.timeToUp.position);
        Assert.Equal("fishAttack", fish.GetComponent<Animator>().state);
        Run(0.32f);
        Assert.Same(lv2.attackSprite, fish.GetComponent<SpriteRenderer>().sprite);
        // Within 0.32 s the fish shows the attack sprite and its body moves upward faster than 100
        // and rises above y 5. After a further second the default sprite is back.
        Assert.True(Velocity(lv2.platForm.transform).y > 100 && lv2.platForm.transform.position.y > 5);
        Run(1);
        Assert.Same(lv2.defaultSprite, fish.GetComponent<SpriteRenderer>().sprite);
    }

    static trainStart Train(float levelTime)
    {
        var train = Solid("train", 1, 0.5f).AddComponent<trainStart>();
        train.w1 = Make("w1").AddComponent<WheelJoint2D>();
        train.w2 = Make("w2").AddComponent<WheelJoint2D>();
        train.w1Rb = Make("wheel").AddComponent<Rigidbody2D>();
        train.levelTimerText = Make("timer").AddComponent<Text>();
        train.levelTime = levelTime;
        return train;
    }

    [Fact]
    public void TouchingTheTrainStartsItAndItsTriggersRevealThings()
    {
        Player();
        var train = Train(66);
        var car = Mover("car", 30, 5);
        car.isKinematic = true;
        var things = car.gameObject.AddComponent<trainForceDoThings>();
        (things.hG, things.tntAmmo, things.cannonAmmo, things.rock1, things.rock2) = (Make("hG"), Make("tnt"), Make("gun"), Make("rock1"), Make("rock2"));
        things.rock1.SetActive(false);
        things.rock2.SetActive(false);
        var level = Make("level");
        foreach (var x in new[] { 0f, 1, 2 }) Make("pig", x, 0, "Pig").transform.parent = level.transform;
        // The third pig is switched off and the first is nested under the second. trainTestScript
        // is expected to count two pigs and to list level and both active pigs, nested one
        // included, in childT.
        level.transform.GetChild(2).gameObject.SetActive(false);
        level.transform.GetChild(0).parent = level.transform.GetChild(1);
        var gather = level.AddComponent<trainTestScript>();
        Run(0.04f);
        // Touching the train must free the wheel body, turn both motors on, set the static tStart
        // and show levelTime 66 as "66".
        Assert.False(train.w1Rb.isKinematic || !train.w1.useMotor || !train.w2.useMotor || !trainStart.tStart);
        Assert.Equal("66", train.levelTimerText.text);
        Assert.True(train.levelTimerText.enabled);
        Assert.False(things.hG.activeSelf || things.tntAmmo.activeSelf || things.cannonAmmo.activeSelf);
        Assert.Equal(2, gather.pigs.Count);
        Assert.Equal(new[] { "level", "pig", "pig" }, System.Array.ConvertAll(gather.childT, t => t.gameObject.name));
        // Each trigger takes its tag as name and tag and sits on the car at (30, 5). One frame of
        // contact must show all five objects and store 1 under istrue.
        foreach (var tag in new[] { "TrainDo", "Rockmass", "gunTRain" }) Solid(tag, 30, 5, tag, trigger: true);
        Engine.Frame();
        Assert.True(things.hG.activeSelf && things.tntAmmo.activeSelf && things.cannonAmmo.activeSelf && things.rock1.activeSelf && things.rock2.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("istrue"));
    }

    [Fact]
    public void TheCountdownTurnsRedAt5HidesAt0AndKillsAtMinus2()
    {
        var player = Player();
        var text = Train(6).levelTimerText;
        // From 6: white at 0.9 s and red by 1.1 s, once 5 is left. Still shown at 5.9 s and hidden
        // by 6.1 s, past 0. The player is alive at 7.9 s and gone by 8.1 s, about 2 s past zero.
        Run(0.9f);
        Assert.Equal(Color.white, text.color);
        Run(0.2f);
        Assert.Equal(Color.red, text.color);
        Run(4.8f);
        Assert.True(text.enabled);
        Run(0.2f);
        Assert.False(text.enabled);
        Run(1.8f);
        Assert.True(player.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(player.gameObject.activeSelf);
    }

    [Fact]
    public void ThePumpRaisesTheWaterAndTheWoodRisesAndThingsSplash()
    {
        // Left set by an earlier run of the level.
        waterLevelhighScript.waterUp = woodLEvelUp.woodSwitch = true;
        Player();
        var pump = Solid("pump", 1, 0.5f).AddComponent<waterPumpSwitch>();
        pump.gameObject.AddComponent<Animator>();
        pump.proWaterWave = Make("water", 298, -3.2f);
        pump.proWaterWave.AddComponent<waterLevelhighScript>();
        var wood = Make("wood", 118, -2.68f).AddComponent<woodLEvelUp>();
        var pool = Solid("pool", 50, 10, trigger: true).AddComponent<waterFx>();
        pool.WatereffeX = Prefab("splash");
        // At 0.9 s the pump animation plays but the water and the wood have not moved. By 2.04 s
        // the water is near 299.5.
        Run(0.9f);
        Assert.Equal("wayerPumpOn", pump.GetComponent<Animator>().state);
        Assert.Equal((298f, 118f), (pump.proWaterWave.transform.position.x, wood.transform.position.x));
        Run(1.14f);
        Assert.Equal(299.5f, pump.proWaterWave.transform.position.x, 1);
        // woodSwitch is set again after the pump has started, before the 2 s in which the wood
        // rises from 118 to 119.
        woodLEvelUp.woodSwitch = true;
        var stone = Mover("stone", 50.5f, 10.5f);
        stone.isKinematic = true;
        Run(2);
        // By 4.04 s the water has moved 4 from 298 to 302, with y unchanged.
        Assert.True(pump.proWaterWave.transform.position == new Vector3(302, -3.2f, 0));
        Assert.True(wood.transform.position == new Vector3(119, -2.68f, 0));
        // The kinematic stone stays inside the pool trigger at (50.5, 10.5), and the splash prefab
        // is expected at its position.
        Assert.True(GameObject.FindGameObjectsWithTag("splash")[0].transform.position == stone.transform.position);
    }

    static Rigidbody2D Toucher(string tag, float x, bool trigger = false)
    {
        // The body takes the tag as name and tag, and being kinematic it stays where it is placed.
        var body = Mover(tag, x, 0, tag);
        body.isKinematic = true;
        body.GetComponent<Collider2D>().isTrigger = trigger;
        return body;
    }

    static Rigidbody2D Held() => Make("held").AddComponent<Rigidbody2D>();

    [Fact]
    public void PropsAnswerTheTagsThatTouchThem()
    {
        Solid("massZone", 0, 0, trigger: true).AddComponent<massChangeRock>().massChange = 7;
        var rockmass = Toucher("Rockmass", 0.9f);
        var mountain = Solid("mountain", 10, 0).AddComponent<mountainHit>();
        mountain.HG = Make("hg");
        Toucher("Rock", 10.9f);
        var lines = Solid("line", 20, 0).AddComponent<linematAnotherObject>();
        Rigidbody2D whichObj = Held(), cannonBall = Held(), selectedBody = Held();
        (lines.whichObjKinm, lines.cannonBall) = (whichObj.gameObject, cannonBall.gameObject);
        Solid("selected", 30, 0).AddComponent<selectedObjkinematiFAlse>().whichObj = selectedBody.gameObject;
        selectedBody.isKinematic = true;
        var colour = Solid("colour", 40, 0, trigger: true).AddComponent<ColurPlv23>();
        colour.whichDisableColourP = Make("colourP");
        var effector = Solid("effector", 50, 0).AddComponent<usedByEffectorFalseScript>();
        effector.GetComponent<BoxCollider2D>().usedByEffector = true;
        var swing = Make("swing").AddComponent<swingeStonelv25>();
        var hinge = swing.gameObject.AddComponent<HingeJoint2D>();
        hinge.useMotor = true;
        swing.whichOBj = Make("stone", 36);
        // In the first 0.04 s there is no Player. The line and selected props must make their held
        // bodies kinematic, and the swing keeps its motor with the stone at x 36.
        Run(0.04f);
        Assert.True(whichObj.isKinematic && cannonBall.isKinematic && selectedBody.isKinematic);
        Assert.True(hinge.useMotor);
        // A Player stands 0.9 right of the props at 20, 30, 40 and 50. A Rock trigger also touches
        // the line from x 19.1, and moving the stone to x 38 is expected to stop the hinge motor.
        var players = new[] { Toucher("Player", 20.9f), Toucher("Player", 30.9f), Toucher("Player", 40.9f), Toucher("Player", 50.9f) };
        Toucher("Rock", 19.1f, trigger: true);
        swing.whichOBj.transform.position = new Vector3(38, 0, 0);
        Run(0.04f);
        // The Rockmass toucher, inside the massZone since the start, is expected to have mass 7.
        Assert.Equal(7, rockmass.mass);
        Assert.False(mountain.HG.activeSelf || colour.whichDisableColourP.activeSelf || effector.GetComponent<BoxCollider2D>().usedByEffector || hinge.useMotor);
        Assert.False(whichObj.isKinematic || cannonBall.isKinematic || selectedBody.isKinematic);
        // Moving the last Player away from the effector must turn usedByEffector back on within
        // one frame.
        players[3].transform.position = new Vector3(80, 0, 0);
        Engine.Frame();
        Assert.True(effector.GetComponent<BoxCollider2D>().usedByEffector);
    }

    [Fact]
    public void TheStoneHitSlowsTimeAndTheFanTurns()
    {
        var fan = Make("fan").AddComponent<midFanRotate>();
        fan.rotationSpeed = 90;
        Run(1);
        // rotationSpeed 90 for one second gives 90 degrees about z.
        Assert.Equal(90, fan.transform.rotation.eulerAngles.z, 1);
        var stone = Mover("stone", 10, 0);
        stone.isKinematic = stone.freezeRotation = true;
        var joint = stone.gameObject.AddComponent<FixedJoint2D>();
        stone.gameObject.AddComponent<stoneHitstratuelv25>();
        Toucher("Ammo", 10.9f);
        Engine.Frame();
        // One frame after the Ammo touch, timeScale is 0.3, the stone's rotation is free and the
        // joint holds the stone. timeScale is still 0.3 after a 1.6 s run, 1.5 after another 0.1 s
        // and 1 after a further 0.2 s.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.False(stone.freezeRotation);
        Assert.Same(stone, joint.connectedBody);
        Run(1.6f);
        Assert.Equal(0.3f, Time.timeScale);
        Run(0.1f);
        Assert.Equal(1.5f, Time.timeScale);
        Run(0.2f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheCameraFollowsItsTargetAndTheBackgroundFollowsTheCamera()
    {
        var target = Make("target");
        var camera = Make("camera", 0, 1, "MainCamera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<ZippyTerrain2DCameraFollow>();
        follow.target = target.transform;
        var background = Make("background");
        var tiles = Points(-20, 0, 20);
        foreach (var tile in tiles) tile.parent = background.transform;
        var paralax = background.AddComponent<bg1Paralax>();
        (paralax.backgroundSize, paralax.paralaxSpeed) = (20, 2);
        Engine.Frame();
        target.transform.position = new Vector3(12, 5, 0);
        Run(0.04f);
        // With followAxisY off, the camera takes the target's x of 12 but keeps its own y of 1.
        Assert.True(camera.transform.position == new Vector3(12, 1, 0));
        // The background moved 6 while the camera moved 12, with paralaxSpeed 2.
        Assert.Equal(6, background.transform.position.x);
        follow.followAxisY = true;
        target.transform.position = new Vector3(22, 5, 0);
        Run(0.04f);
        Assert.True(camera.transform.position == new Vector3(22, 5, 0));
        // With the camera at 22 the background is at 11, so the tiles at local -20, 0 and 20 would
        // read -9, 11 and 31. The leftmost was moved to local 40, one backgroundSize past the
        // rightmost, giving 51.
        Assert.Equal(new[] { 51f, 11, 31 }, System.Array.ConvertAll(tiles, t => t.position.x));
        target.transform.position = new Vector3(0, 5, 0);
        Run(0.04f);
        // With the camera back at 0, the tile at local 40 returns to -20, one backgroundSize left
        // of the tile at 0.
        Assert.Equal(-20, tiles[0].position.x);
    }

    [Fact]
    public void TheBallRollsClockwiseToTheRight()
    {
        var ball = Mover("ball", 0, 0);
        ball.gravityScale = 0;
        ball.gameObject.AddComponent<ZippyTerrain2DRollingBall>();
        Input.SetAxis("Horizontal", 1);
        Run(0.1f);
        // Pushing right must give a negative angular velocity, which is clockwise in 2D physics.
        Assert.True(ball.angularVelocity < 0);
    }
}
