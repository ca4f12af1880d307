/*
 * Checks the traps: shooters that fire on a timer, projectiles pushed by their public force fields
 * and how each one ends on contact, the tnt trap the player sets off, and fireworks launched by
 * switches or by static ready flags. The helpers Shooter, Projectile and Firework each build one
 * object with the parts its script reads. Shooter adds an Animator, Projectile adds a trigger
 * circle as a child of a moving body, and Firework fills the particle and force fields by
 * reflection. The static ready flags on firework2, firework3 and fireworkScript carry over between
 * tests, so the firework tests set them first.
 */
using UnityEngine;
using Xunit;

public class TrapTests : Level
{
    static T Shooter<T>(string name, float x) where T : MonoBehaviour, new()
    {
        var shooter = Make(name, x, 2);
        shooter.AddComponent<Animator>();
        return shooter.AddComponent<T>();
    }

    [Fact]
    public void ShootersShootAgainAndAgain()
    {
        var arrows = Shooter<ShootArrows>("arrows", 0);
        arrows.arrowToShoot = Prefab("arrow");
        arrows.waitSeconds = 1;
        var audio = arrows.gameObject.AddComponent<AudioSource>();
        audio.clip = new AudioClip();
        var lv13 = Shooter<SHootArrowlv13>("lv13", 10);
        lv13.arrowToShoot = Prefab("arrow13");
        lv13.shootPos = Make("shootPos", 12, 5).transform;
        lv13.waitSeconds = 1;
        var cannon = Shooter<cannon>("cannon", 20);
        cannon.cannonBall = Prefab("ball");
        cannon.seconds = 1;
        // At 1.02 s, just past the 1 s wait, the arrow and cannon animations have started.
        Run(1.02f);
        Assert.Equal("mShoot", arrows.GetComponent<Animator>().state);
        Assert.Equal("cannonShoot", cannon.GetComponent<Animator>().state);
        Run(0.4f);
        // At 1.42 s only the ball has been fired. The arrows follow by 1.52 s, about half a second
        // after their animation.
        Assert.Equal((0, 0, 1), (Count("arrow"), Count("arrow13"), Count("ball")));
        Assert.Equal("cannonIdle", cannon.GetComponent<Animator>().state);
        Run(0.1f);
        Assert.Equal((1, 1), (Count("arrow"), Count("arrow13")));
        Assert.Same(audio.clip, audio.lastPlayed);
        Assert.Equal("mIdle", lv13.GetComponent<Animator>().state);
        // The arrow appears on its shooter, the lv13 arrow at shootPos (12, 5) rather than on its
        // shooter at x 10, and the ball on the cannon.
        Assert.True(GameObject.FindGameObjectsWithTag("arrow")[0].transform.position == arrows.transform.position);
        Assert.True(GameObject.FindGameObjectsWithTag("arrow13")[0].transform.position == lv13.shootPos.position);
        Assert.True(GameObject.FindGameObjectsWithTag("ball")[0].transform.position == cannon.transform.position);
        Run(1.5f);
        // By 3.02 s every shooter has fired twice, so the timer repeats.
        Assert.Equal((2, 2, 2), (Count("arrow"), Count("arrow13"), Count("ball")));
    }

    static T Projectile<T>(float x, float y = 0) where T : MonoBehaviour, new()
    {
        var body = Mover(typeof(T).Name, x, y);
        body.gameObject.AddComponent<Animator>();
        var circle = Make("circle", x, y);
        // The child circle starts as a trigger. ProjectilesEndOnContact expects MIssileScript and
        // missilelvTemp to make it solid on contact.
        circle.AddComponent<CircleCollider2D>().isTrigger = true;
        circle.transform.parent = body.transform;
        return body.gameObject.AddComponent<T>();
    }

    [Fact]
    public void ProjectilesArePushedAsTheirFieldsSay()
    {
        var arrow = Projectile<ArrowUp>(0);
        var cannonBall = Projectile<cannonForce>(10);
        cannonBall.forcX = 300;
        var tntAmmo = Projectile<tntAmmoScript>(20);
        var train = Projectile<trainTntAmmo>(30);
        var missile = Projectile<MIssileScript>(40);
        var temp = Projectile<missilelvTemp>(50);
        temp.StartForce = 300;
        var last = Projectile<missileLast>(60);
        tntAmmo.ForceX = train.ForceX = missile.ForceX = temp.ForceX = last.ForceX = 300;
        Run(0.1f);
        // ArrowUp: 2500 × 0.02 = 50 upward, less 9.81 × 0.1 = 0.981 of gravity, gives about 49.02.
        Assert.Equal(2500 * 0.02f - 9.81f * 0.1f, Velocity(arrow).y, 2);
        // forcX 300 and ForceX 300 both give 300 × 0.02 = 6.
        Assert.Equal(6, Velocity(cannonBall).x, 3);
        Assert.Equal(6, Velocity(tntAmmo).x, 3);
        // trainTntAmmo: 300 × 0.02 × 0.02 = 0.12, added five times, gives 0.6.
        Assert.Equal(300 * 0.02f * 0.02f * 5, Velocity(train).x, 3);
        Assert.True(Velocity(missile) == new Vector2(6, 0));
        // missilelvTemp gets the single 6 that MIssileScript gets plus the 0.6 that trainTntAmmo
        // builds up: 6.6.
        Assert.True(Velocity(temp) == new Vector2(6 + 300 * 0.02f * 0.02f * 5, 0));
        // missileLast: 300 × 0.02 = 6, added five times, gives 30.
        Assert.True(Velocity(last) == new Vector2(300 * 0.02f * 5, 0));
    }

    [Fact]
    public void ProjectilesEndOnContact()
    {
        var arrow = Projectile<ArrowUp>(0);
        var tntAmmo = Projectile<tntAmmoScript>(10);
        var train = Projectile<trainTntAmmo>(20);
        var missile = Projectile<MIssileScript>(30);
        var temp = Projectile<missilelvTemp>(40);
        var last = Projectile<missileLast>(50);
        // A wall stands 0.9 right of every projectile except tntAmmo at x 10, where the
        // Rope-tagged solid stands instead.
        foreach (var x in new[] { 0, 20, 30, 40, 50 }) Solid("wall", x + 0.9f, 0);
        var rope = Solid("rope", 10.9f, 0, "Rope");
        Run(0.04f);
        // Both tnt projectiles are expected destroyed within 0.04 s of contact, and the rope is
        // switched off.
        Assert.True(tntAmmo == null && train == null);
        Assert.False(rope.activeSelf);
        Assert.True(missile.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(3, temp.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(3, last.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(("Ammo", "Ammo", "Untagged"), (missile.tag, temp.tag, last.tag));
        Assert.False(missile.GetComponentInChildren<CircleCollider2D>().isTrigger || temp.GetComponentInChildren<CircleCollider2D>().isTrigger);
        Assert.Equal("MissileFade", last.GetComponent<Animator>().state);
        Run(0.5f);
        Assert.Equal("ammoFadeout", arrow.GetComponent<Animator>().state);
        Run(0.2f);
        // Removal order: missilelvTemp and missileLast by 0.74 s, MIssileScript between 0.74 s and
        // 0.84 s, and ArrowUp between 0.84 s and 1.24 s, after its fade began by 0.54 s.
        Assert.True(temp == null && last == null && missile != null);
        Run(0.1f);
        Assert.True(missile == null && arrow != null);
        Run(0.4f);
        Assert.True(arrow == null);
    }

    [Fact]
    public void TntAmmoStaysWholeOnGr()
    {
        var tntAmmo = Projectile<tntAmmoScript>(0);
        // A Gr-tagged solid right below: unlike a wall, it must leave tntAmmo in place after 0.1
        // s.
        Solid("gr", 0, -0.9f, "Gr");
        Run(0.1f);
        Assert.True(tntAmmo != null);
    }

    [Fact]
    public void TntTrapSpawnsWhenThePlayerEnters()
    {
        var player = Player();
        var trap = Make("trap");
        trap.AddComponent<Animator>();
        var tnt = Solid("tnt", 0, 1, trigger: true).AddComponent<tnt>();
        tnt.transform.parent = trap.transform;
        // The tnt trigger is a child of trap, whose Animator is the one checked. The bomb prefab
        // must not exist at 0.30 s and must be at place (5, 5) by 0.34 s.
        tnt.whichInst = Prefab("bomb");
        tnt.tntBodyInstantiatePlace = Make("place", 5, 5);
        var exit = Solid("exit", 0, 1, trigger: true).AddComponent<TriigerExit>();
        exit.tntAdu = tnt.gameObject;
        Run(0.04f);
        Assert.Equal("tntADU", trap.GetComponent<Animator>().state);
        Assert.False(tnt.istriggerExit);
        Run(0.26f);
        Assert.Equal(0, Count("bomb"));
        Run(0.04f);
        Assert.True(GameObject.FindGameObjectsWithTag("bomb")[0].transform.position == new Vector3(5, 5, 0));
        // Moving the player to x 50 leaves the triggers, which should play tntADUBck and set
        // istriggerExit.
        player.transform.position = new Vector3(50, 0.5f, 0);
        Run(0.04f);
        Assert.Equal("tntADUBck", trap.GetComponent<Animator>().state);
        Assert.True(tnt.istriggerExit);
    }

    static T Firework<T>(float x) where T : MonoBehaviour, new()
    {
        var body = Mover("firework", x, 0);
        body.gameObject.AddComponent<SpriteRenderer>();
        var firework = body.gameObject.AddComponent<T>();
        foreach (var name in new[] { "fireworkTaileParticale", "blastParticale" })
        {
            var particle = Make(name);
            particle.SetActive(false);
            typeof(T).GetField(name).SetValue(firework, particle);
        }
        typeof(T).GetField("fireworkForce").SetValue(firework, 100f);
        return firework;
    }

    [Fact]
    public void SwitchesLaunchFireworksThatDestroyWhatTheyHit()
    {
        // Both ready flags start false, so only the switches can launch these rockets.
        firework2.fireworkReady2 = firework3.fireworkReady3 = false;
        Player();
        var switch2 = Solid("switch2", 0, 0.5f, trigger: true);
        switch2.AddComponent<switch2>();
        var switch3 = Solid("switch3", 0, 0.5f, trigger: true);
        switch3.AddComponent<switch3>();
        var rocket2 = Firework<firework2>(10);
        var rocket3 = Firework<firework3>(20);
        // The targets stand 3 above each rocket. Within 0.3 s both must be destroyed and both
        // blasts shown.
        var targets = new[] { Solid("target", 10, 3), Solid("target", 20, 3) };
        Run(0.3f);
        Assert.False(switch2.activeSelf || switch3.activeSelf);
        Assert.True(targets[0] == null && targets[1] == null);
        Assert.True(rocket2.blastParticale.activeSelf && rocket3.blastParticale.activeSelf);
        // The rocket's sprite is hidden through alpha 0 and its tail switched off.
        Assert.Equal(0, rocket2.GetComponent<SpriteRenderer>().color.a);
        Assert.False(rocket2.fireworkTaileParticale.activeSelf);
        Run(0.6f);
        // After another 0.6 s the rockets themselves are switched off.
        Assert.False(rocket2.gameObject.activeSelf || rocket3.gameObject.activeSelf);
    }

    [Fact]
    public void Firework3AndFireworkScriptBlastByThemselvesAfter0_9Seconds()
    {
        // Left set by an earlier run of the level.
        firework2.fireworkReady2 = firework3.fireworkReady3 = fireworkScript.fireworkReady = true;
        var rocket2 = Firework<firework2>(20);
        var rocket3 = Firework<firework3>(0);
        var rocket = Firework<fireworkScript>(10);
        Run(0.1f);
        Assert.False(rocket2.fireworkTaileParticale.activeSelf || rocket3.fireworkTaileParticale.activeSelf || rocket.fireworkTaileParticale.activeSelf);
        // Only firework3 and fireworkScript are set again here. The checks 0.88 s and 0.92 s later
        // time their blast from this point, matching the 0.9 s in the test name, and both flags
        // are expected cleared after the blast.
        firework3.fireworkReady3 = fireworkScript.fireworkReady = true;
        Run(0.88f);
        Assert.True(rocket3.fireworkTaileParticale.activeSelf && rocket.fireworkTaileParticale.activeSelf);
        Run(0.04f);
        Assert.True(rocket3.blastParticale.activeSelf && rocket.blastParticale.activeSelf);
        Assert.False(firework3.fireworkReady3 || fireworkScript.fireworkReady);
    }
}
