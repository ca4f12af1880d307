/*
 * Tests moving between levels: the flag and the train switch take the game from scene 0 to scene
 * 1, menu buttons m0 to m29 load scenes 1 to 30, and a reset moves a box only in scene 1. Tests
 * build their objects with inherited helpers such as Make, Solid and Player. They advance time
 * with Run or Engine.Frame and then read the active scene's build index through Active. Two more
 * tests check a real-time wait under a slowed time scale and that the ad manager's Instance
 * survives a scene load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Level
{
    static int Active => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void TheFlagFinishesTheLevel()
    {
        Player();
        var flag = Solid("flag", 0, 1, "Untagged", trigger: true);
        flag.AddComponent<Animator>();
        flag.AddComponent<TestLevelChange>();
        Run(0.04f);
        Assert.Equal("CpSaved", flag.GetComponent<Animator>().state);
        Assert.Equal(1, Active);
    }

    [Fact]
    public void TheTrainSwitchStopsTheTrainAndFinishesTheLevel3_4SecondsLater()
    {
        Player();
        var train = Solid("switch", 1, 0.5f).AddComponent<TrainSwitch>();
        train.gameObject.AddComponent<Animator>();
        train.mainW1 = Make("w1");
        train.mainW2 = Make("w2");
        var motors = new[] { train.mainW1.AddComponent<WheelJoint2D>(), train.mainW2.AddComponent<WheelJoint2D>() };
        motors[0].useMotor = motors[1].useMotor = trainStart.tStart = true;
        train.wheel = Make("wheel").AddComponent<Rigidbody2D>();
        train.cameraa = Make("camera").AddComponent<Animator>();
        train.lvTimerText = Make("timer").AddComponent<Text>();
        Run(0.04f);
        Assert.False(trainStart.tStart || motors[0].useMotor || motors[1].useMotor);
        Assert.Equal("stop", train.GetComponent<Animator>().state);
        // The checks fall about 0.44 s, 1.44 s and 3.44 s after the start, so the scene change is
        // expected between 1.44 s and 3.44 s, after the camera animation.
        Run(0.4f);
        Assert.False(train.lvTimerText.enabled);
        Assert.True(train.wheel.isKinematic);
        Run(1);
        Assert.Equal("trainCam", train.cameraa.state);
        Assert.Equal(0, Active);
        Run(2);
        Assert.Equal(1, Active);
    }

    [Fact]
    public void EachMenuButtonLoadsItsLevel()
    {
        var menu = Make("menu").AddComponent<testmission>();
        // Button mN is expected to load scene N + 1. If a method is missing, GetMethod returns
        // null and the Invoke call throws.
        for (int n = 0; n <= 29; n++)
        {
            typeof(testmission).GetMethod("m" + n).Invoke(menu, null);
            Engine.Frame();
            Assert.Equal(n + 1, Active);
        }
    }

    /// <summary>
    /// In scene 1 the box is expected at x 106.01; in scene 2 it stays at its starting x of 7.
    /// </summary>
    [Theory, InlineData(1, 106.01f), InlineData(2, 7f)]
    public void ResetPositionPutsTheBoxBackOnLevel1Only(int level, float x)
    {
        SceneManager.LoadScene(level);
        Engine.Frame();
        Make("game").AddComponent<GameController>();
        var reset = Make("reset").AddComponent<rsetLv1>();
        reset.box = Make("box", 7, 1);
        Engine.Frame();
        reset.ResetPosition();
        Assert.Equal(x, reset.box.transform.position.x, 3);
    }

    [Fact]
    public void WaitForRealSecondsIgnoresTimeScale()
    {
        Time.timeScale = 0.2f;
        IEnumerator wait = MyCouroutine.WaitForRealSeconds(0.5f);
        int frames = 0;
        // The expected 25 or 26 frames hold with timeScale at 0.2, so the wait must count unscaled
        // time.
        for (; wait.MoveNext(); frames++) Engine.Frame();
        Assert.InRange(frames, 25, 26);
    }

    [Fact]
    public void TheAdManagerOutlivesASceneLoad()
    {
        var ads = Make("ads").AddComponent<RbAdMan>();
        Engine.Frame();
        Assert.Same(ads, RbAdMan.Instance);
        SceneManager.LoadScene(1);
        Engine.Frame();
        Assert.True(RbAdMan.Instance != null);
    }
}
