/*
 * Plays the scenes that Scenes builds, frame by frame through Engine, and asserts on positions,
 * velocities, animator parameters, printed text and the loaded level. Each test begins with Load,
 * which queues a LoadLevel and runs one frame, so the scene is rebuilt and started before anything
 * is read. Helpers find objects by name among the live ones, and Put moves one by setting its
 * position directly, without physics. xUnit makes a new instance per test, so the constructor
 * reapplies Scenes.Settings each time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job played through the start's scenes; one class, as the engine's state is shared.
public class GameTests
{
    public GameTests()
    {
        Scenes.Settings();
    }

    /// <summary>
    /// Run applies the queued load before calling Start, so after this one frame the scene exists
    /// and has started.
    /// </summary>
    static void Load(int level)
    {
        Application.LoadLevel(level);
        Engine.Run(1);
    }

    static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The default y 0.5 stands a 2-tall player on the floor's top at -0.5.
    /// </summary>
    static GameObject Put(string name, float x, float y = 0.5f)
    {
        Get<Transform>(name).position = new Vector3(x, y, 0);
        return GameObject.Find(name);
    }

    static Vector3 At(string name)
    {
        return Get<Transform>(name).position;
    }

    static Vector2 Velocity(string name)
    {
        return Get<Rigidbody2D>(name).velocity;
    }

    static object Param(string name, string parameter)
    {
        return Get<Animator>(name).parameters[parameter];
    }

    [Fact]
    public void WalkMovesEachPlayerWithItsKeysAndStopsOnRelease()
    {
        Load(3);
        // RightArrow is the positive Horizontal key and A the negative Horizontal_2 one; from -4
        // and -6, migue must pass -3 and ramona -7 in 25 frames, half a second.
        Engine.Run(25, KeyCode.RightArrow, KeyCode.A);
        Assert.True(At("migue").x > -3 && At("ramona").x < -7);
        Assert.True(Get<Transform>("migue").right.x < 0 && Get<Transform>("ramona").right.x > 0);
        Engine.Run(1);
        Assert.Equal(0, Velocity("migue").x + Velocity("ramona").x);
    }

    [Fact]
    public void JumpOnlyFromTheFloorOrRamonasHead()
    {
        Load(3);
        Engine.Run(10, KeyCode.UpArrow, KeyCode.W);
        float vy = Velocity("migue").y;
        Engine.Run(2, KeyCode.UpArrow, KeyCode.W);
        Assert.True(vy > 5 && Velocity("migue").y < vy && Velocity("ramona").y < vy);
        Engine.Run(100);
        // Dropped at x -6, y 3, migue's foot at 2 is above ramona's head at 1.5, so he comes down
        // on her within 30 frames.
        Put("migue", -6, 3);
        Engine.Run(30);
        Engine.Run(2, KeyCode.UpArrow);
        Assert.True(Velocity("migue").y > 5);
    }

    [Fact]
    public void KickLaunchesMigueOnlyWithinReach()
    {
        Load(3);
        Put("migue", 0);
        Engine.Run(1, KeyCode.Space);
        Assert.False(Get<Player>("migue").kicked);
        Assert.Equal(true, Param("ramona", "patear"));
        // At -4.5 he is 1.5 from ramona, inside the distance of 2 set in Scenes; at 0 he was 6
        // away.
        Put("migue", -4.5f);
        Engine.Run(1, KeyCode.Space);
        Assert.True(Get<Player>("migue").kicked && Velocity("migue").x > 10);
    }

    [Fact]
    public void RamonaBouncesOffMigueOnlyWhileHeStands()
    {
        Load(3);
        Put("migue", -4, 4);
        // Her feet trigger reaches down to 4.95, overlapping migue's head at 5 while her body,
        // from 5.05, does not; with migue in the air her velocity must stay downward.
        Put("ramona", -4, 6.05f);
        Engine.Run(1);
        Assert.True(Velocity("ramona").y < 0);
        Engine.Run(100);
        Put("ramona", -4, 3);
        Engine.Run(40);
        Assert.True(At("ramona").y > 3);
        Assert.Equal(true, Param("migue", "aplastar"));
    }

    [Fact]
    public void TrampolineBouncesAlongItsUp()
    {
        Load(3);
        // At y 0.6 migue's foot is at -0.4, inside the trampoline's span of -0.5 to -0.3.
        Put("migue", 20, 0.6f);
        Engine.Run(1);
        Assert.True(Velocity("migue").y > 10);
        GameObject.Find("Trampolin").SendMessage("unsetBool");
        Assert.Equal(false, Param("Trampolin", "jump"));
    }

    [Fact]
    public void ButtonRaisesItsBarrierWhileAPlayerStandsOnIt()
    {
        Load(3);
        // The box on the button leaves the barrier at its start, y 1; a player there raises it by
        // 3, to y 4.
        Put("caja", 4, 0);
        Engine.Run(60);
        Assert.Equal(1, At("Barrier").y);
        Put("caja", -20, 0);
        Put("migue", 4);
        Engine.Run(60);
        Assert.Equal(4, At("Barrier").y, 3);
        Put("migue", 0);
        Engine.Run(10);
        Put("migue", 4);
        Engine.Run(60);
        Assert.Equal(4, At("Barrier").y, 0);
        Put("migue", 0);
        Engine.Run(60);
        Assert.Equal(1, At("Barrier").y, 3);
    }

    [Fact]
    public void LeverActivatesOnlyOnTheFirstTouch()
    {
        Load(3);
        Put("migue", 12);
        Engine.Run(60);
        Put("migue", 0);
        Engine.Run(2);
        Put("migue", 12);
        Engine.Run(60);
        Assert.Equal(4, At("Barrier2").y, 3);
    }

    [Fact]
    public void DoorWinsOnlyWithBothPlayersIn()
    {
        Load(3);
        // The door spans x 29 to 31; migue at 29.5 waits alone 40 frames before ramona joins at
        // 30.5.
        Put("migue", 29.5f);
        Engine.Run(40);
        Put("ramona", 30.5f);
        Engine.Run(20);
        Assert.Equal(3, Application.loadedLevel);
        Engine.Run(10);
        Assert.Contains(Application.loadedLevel, new[] { 2, 5 });
        Assert.Equal(4, SplashScreen.nextLevel);
    }

    [Fact]
    public void HarmReloadsTheLevelAfterASecond()
    {
        Load(3);
        GameObject migue = Put("migue", 24);
        // 45 frames on the pinchos, 0.9 seconds, keep the same migue; 10 more pass the second, and
        // the reloaded level puts one back at -4.
        Engine.Run(45);
        Assert.Same(migue, GameObject.Find("migue"));
        Engine.Run(10);
        Assert.Equal(-4, At("migue").x);
    }

    [Fact]
    public void SplashLoadsNextLevelAfterItsTimeOrOnEnter()
    {
        SplashScreen.nextLevel = 3;
        Load(2);
        // 140 frames is 2.8 seconds, still the splash; 20 more, 3.2 seconds, reach level 3.
        Engine.Run(140);
        Assert.Equal(2, Application.loadedLevel);
        Engine.Run(20);
        Assert.Equal(3, Application.loadedLevel);
        Load(5);
        Engine.Run(1, KeyCode.Return);
        Engine.Load();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void MenuStartsTheSplashBeforeTheFirstLevel()
    {
        Load(1);
        Engine.Run(1, KeyCode.Return);
        Engine.Run(1);
        Assert.Equal(2, Application.loadedLevel);
        Engine.Run(160);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void IntroNextLevelLoadsTheMenu()
    {
        Load(0);
        GameObject.Find("Intro").SendMessage("nextLevel");
        Engine.Load();
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// Each key is held two frames and counts as pressed only in the first, as Engine.Run marks
    /// keys down only in its first frame.
    /// </summary>
    static void Press(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
            Engine.Run(2, key);
    }

    [Fact]
    public void KonamiCodeNeedsTheWholeSequenceWithoutPauses()
    {
        Load(0);
        KeyCode[] arrows = { KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow };
        Press(arrows);
        Press(KeyCode.B, KeyCode.Space, KeyCode.A, KeyCode.Return);
        Press(arrows);
        Engine.Run(60);
        Press(KeyCode.B, KeyCode.A, KeyCode.Return);
        Assert.False(Get<Animator>("Pacman").enabled);
        Press(arrows);
        Press(KeyCode.B, KeyCode.A, KeyCode.Return);
        Assert.True(Get<Animator>("Pacman").enabled);
        Engine.Run(150);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MasterMutesWithMAndRestartsWithR()
    {
        Load(3);
        Engine.Run(1, KeyCode.M);
        Assert.False(Get<AudioListener>("Master").enabled);
        Engine.Run(1, KeyCode.M);
        Assert.True(Get<AudioListener>("Master").enabled);
        GameObject migue = Put("migue", 0);
        Engine.Run(1, KeyCode.R);
        Engine.Run(1);
        Assert.NotSame(migue, GameObject.Find("migue"));
    }

    [Fact]
    public void CameraFollowsThePlayersAndTheBossWithinItsZoom()
    {
        Load(3);
        Put("migue", 30);
        Engine.Run(100);
        // 12 is the midpoint of migue at 30 and ramona at -6.
        Assert.Equal(12, Camera.main.transform.position.x, 1);
        Assert.Equal(25, Camera.main.orthographicSize, 1);
        Load(4);
        Engine.Run(100);
        Assert.Equal(-1.6, Camera.main.transform.position.x, 1);
        Assert.Equal(24.1, Camera.main.orthographicSize, 1);
    }

    [Fact]
    public void BossLosesALifeOnlyToAKickedMigue()
    {
        Load(4);
        Mostro1 mostro = Get<Mostro1>("mostro1_del_mal");
        Engine.Run(60, KeyCode.Space);
        Assert.Equal(2, mostro.lifepoints);
        Assert.Equal(true, Param("mostro1_del_mal", "hit"));
        Get<Player>("migue").kicked = false;
        // With kicked cleared, migue at 7.5 has his right edge at 8, the boss box's left edge; he
        // must be pushed back without a life lost.
        Put("migue", 7.5f);
        Engine.Run(2);
        Assert.Equal(2, mostro.lifepoints);
        Assert.True(Velocity("migue").x < 0);
    }

    [Fact]
    public void BossWeaknessPlatformAndDeath()
    {
        Load(4);
        Mostro1 mostro = Get<Mostro1>("mostro1_del_mal");
        Put("weak_detector", 10, 3);
        Engine.Run(1);
        Assert.True(mostro.weak);
        Put("weak_detector", 10, 10);
        Engine.Run(1);
        Assert.False(mostro.weak);
        mostro.CaerPlataforma();
        Assert.True(Velocity("ramona").x < 0);
        mostro.lifepoints = 0;
        Engine.Run(1);
        Assert.Equal(true, Param("puente", "dead"));
        Engine.Run(30);
        Assert.Contains(Application.loadedLevel, new[] { 2, 5 });
    }

    [Fact]
    public void StalactitesFallAndBreakOnTheFloor()
    {
        Load(4);
        GameObject.Find("mostro1_del_mal").SendMessage("FallStalactite");
        // FallStalactite makes 17 live copies of the stal prefab, which itself is out of
        // Engine.objects; 150 frames later none is left and the boss level was not reloaded.
        Assert.Equal(17, Engine.objects.Count(o => o.name == "stal"));
        Engine.Run(150);
        Assert.Equal(0, Engine.objects.Count(o => o.name == "stal"));
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void EmpujonPushesItsBodyAtStart()
    {
        Load(3);
        // 2 is what AddForce makes of a push of 100 on mass 1 over one 0.02-second frame.
        Assert.Equal(2, Velocity("caja").x, 3);
    }

    [Fact]
    public void TitleFadesFromWhiteToClear()
    {
        Load(3);
        Engine.Run(50);
        Assert.Equal(0.5, Get<UnityEngine.UI.Text>("Title").color.a, 1);
    }

    [Fact]
    public void WinAndLooseLogOnlyWhileWaiting()
    {
        Load(3);
        StringWriter log = new StringWriter();
        // Debug.Log writes to Console, so the log captures what Win and Loose print; only one
        // "ganaste" may appear.
        System.Console.SetOut(log);
        Main main = Get<Main>("Main");
        main.Win();
        main.state = Main.State.winning;
        main.Loose();
        Assert.Equal("ganaste", log.ToString().Trim());
    }
}
