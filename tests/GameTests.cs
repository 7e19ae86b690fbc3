using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts run as the example wires them; the engine's state is static, so each test starts anew.
public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        HeartDam.isDefeated = HeartDam.IArt = LoadLevel1.isLoad = false;
    }

    /// <summary>
    /// AudioSource.Play logs lines such as "   3.40s swing sound: played", so this counts plays by
    /// the GameObject name given in Scenes.Fight.
    /// </summary>
    static int Played(string sound) => Engine.Lines.Count(l => l.EndsWith(sound + ": played"));

    // Idle rounds last 0.2 s, so stepping by 0.2 stops the clock right at the first swing's start.
    static ArtegaBeh FightUntilSwing(float puzoBar = 0)
    {
        var boss = Scenes.Fight();
        boss.puzoBar = puzoBar;
        // Advance(0) calls pending Start methods and any coroutine step due now without moving the
        // clock, so Spawn is checked at time 0 and again one second later.
        Engine.Advance(0);
        Assert.True(boss.animator.GetBool("Spawn"));
        Engine.Advance(1);
        Assert.False(boss.animator.GetBool("Spawn"));
        while (Played("swing sound") == 0) Engine.Advance(0.2f);
        return boss;
    }

    [Fact]
    public void SwingMovesItsHitBoxInAfterTheWindUpAndOutAfterTheAnimation()
    {
        var boss = FightUntilSwing();
        var left = boss.boxleft.transform;
        Engine.Advance(1.1f);
        // Which hit box moves in is random, so the test accepts either side after the extra 0.1 s
        // and remembers which one it saw.
        Assert.NotEqual(new Vector3(-11.98f, 4.44f, 0), left.position);
        Engine.Advance(0.1f);
        bool isLeft = left.position.Equals(new Vector3(-11.98f, 4.44f, 0));
        Assert.True(isLeft || boss.boxright.transform.position.Equals(new Vector3(-0.13f, 4.44f, 0)));
        // puzoBar began at 0, so this range bounds what the fight has added to it by this point.
        Assert.InRange(boss.puzoBar, 10, 20);
        Engine.Advance(boss.animT);
        Assert.Equal(isLeft ? new Vector3(-28.43f, 4.44f, 0) : new Vector3(17.31f, 4.44f, 0),
            (isLeft ? left : boss.boxright.transform).position);
    }

    [Fact]
    public void FullGaugeFiresTheBellyAttackAfterTheNextSwingAndPutsEverythingBack()
    {
        // Starting the gauge at 140 makes it full. The 0.05 s steps stop the clock within 0.05 s
        // after the belly sound, and exactly one swing must come first.
        var boss = FightUntilSwing(140);
        var bar = boss.hpBAr.transform.position;
        while (Played("belly sound") == 0) Engine.Advance(0.05f);
        Assert.Equal(1, Played("swing sound"));
        Assert.Equal(0, boss.puzoBar);
        Assert.Equal(new Vector3(0, 20, 0), boss.heart.transform.position);
        Assert.Equal(bar + new Vector3(0, 20, 0), boss.hpBAr.transform.position);
        // 0.6 s later the belly box sits at its hit spot. One second after that, the belly box,
        // heart and health bar are all checked at their later positions, with the bar back where
        // it began.
        Engine.Advance(0.6f);
        Assert.Equal(new Vector3(-0.08f, 4.04f, 0), boss.puzo.transform.position);
        Engine.Advance(1);
        Assert.Equal(new Vector3(25.29f, 16.26f, 0), boss.puzo.transform.position);
        Assert.Equal(new Vector3(-0.140652f, 8.487749f, 0), boss.heart.transform.position);
        Assert.Equal(bar, boss.hpBAr.transform.position);
    }

    // One round holds at most a swing and the belly attack.
    [Theory]
    [InlineData(true, false, 0)]
    [InlineData(false, true, 2)]
    public void DefeatStopsEveryMoveAndIArtEndsTheLoopAfterItsRound(bool defeated, bool iArt, int sounds)
    {
        (HeartDam.isDefeated, HeartDam.IArt) = (defeated, iArt);
        // A puzoBar of 150 makes the belly attack available in the first round. Over 100 s,
        // isDefeated must allow no sound, while IArt allows one round.
        Scenes.Fight().puzoBar = 150;
        Engine.Advance(100);
        Assert.InRange(Played("swing sound") + Played("belly sound"), 0, sounds);
    }

    [Fact]
    public void PlayFadesToOpaqueHoldsThreeSecondsThenLoadsTheFight()
    {
        var play = Scenes.Menu().play;
        play.Loaddd();
        Assert.True(play.anim.GetBool("IsButton"));
        Assert.Equal(new Vector3(0.15f, 0.21f, 0), play.black.transform.position);
        // Alpha must equal exactly 0.25, 0.5, 0.75 and 1 after each second. The scene must not
        // load by 6.9 s and must load by 7 s.
        for (int step = 1; step <= 4; step++)
        {
            Engine.Advance(1);
            Assert.Equal(0.25f * step, play.sprBl.color.a);
        }
        Engine.Advance(2.9f);
        Assert.Null(SceneManager.loaded);
        Engine.Advance(0.1f);
        Assert.Equal("SampleScene", SceneManager.loaded);
        Assert.False(play.anim.GetBool("IsButton"));
        Assert.True(LoadLevel1.isLoad);
    }

    [Fact]
    public void ControlsLoadsItsSceneAndExitQuitsAfterTheFade()
    {
        // Both behaviours share the cover. The controls scene loads 5 s after its click, and exit
        // quits 5 s after its own click, with the clock continuing from the first wait.
        var (_, controls, exit) = Scenes.Menu();
        controls.Ctrl1();
        Engine.Advance(4.9f);
        Assert.Null(SceneManager.loaded);
        Engine.Advance(0.1f);
        Assert.Equal("Controls", SceneManager.loaded);

        exit.Ex();
        Engine.Advance(4.9f);
        Assert.False(Application.hasQuit);
        Engine.Advance(0.1f);
        Assert.Equal(1f, exit.sprBl.color.a);
        Assert.True(Application.hasQuit);
    }
}
