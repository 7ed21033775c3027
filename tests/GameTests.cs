/*
 * Drives the game through Host with the same commands as standard input, then reads objects back
 * through Host.Find by name. xUnit builds the class anew for every test, so the constructor resets
 * input, screen and the preferences file before each test, and each test loads its own scene.
 * Time.time keeps growing from one test to the next.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Plays the jobs through the example's scenes and the game's scripts.</summary>
public class GameTests
{
    public GameTests()
    {
        // Each test gets a fresh empty file, and setting path drops the cached values, so a best
        // score saved by one test is not read by another.
        PlayerPrefs.path = Path.GetTempFileName();
        Input.keys.Clear();
        Input.acceleration = Vector3.zero;
        Input.mouseHeld = false;
        Screen.width = 1080;
        Screen.height = 1920;
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Host.Command(line);
    }

    static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();

    static Vector3 At(string name) => Host.Find(name).transform.position;

    [Fact]
    public void SplashShowsTheSpriteForItsLastThreeSecondsThenLoadsTheMenu()
    {
        Host.Load("Logo");
        Get<Logo>("Logo").time = 100;
        Run("frames 110");
        Assert.False(Get<SpriteRenderer>("symeria").enabled);
        Run("frames 20");
        Assert.True(Get<SpriteRenderer>("symeria").enabled);
        Run("frames 180");
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void MenuPlayOpensTheRoundAndQuitEndsTheProgram()
    {
        Host.Load("Play");
        Run("click Play");
        Assert.Equal("Arcade", Application.loadedLevelName);
        Host.Load("Play");
        Run("click Quit");
        Assert.True(Application.quitting);
        // quitting is static, and "frames" stops while it is set, so it is cleared for the tests
        // that follow.
        Application.quitting = false;
    }

    [Fact]
    public void EachBonusAddsItsPointsAndColours()
    {
        Host.Load("Arcade");
        var b = Get<bonus>("Player");
        // The points add up to 1+5+10+20+25+30+30 = 121, which is the score and the best checked
        // after the loop.
        var cases = new (string tag, float points, Color light, Color player)[]
        {
            ("bonus", 1, Color.white, Color.red), ("bonus_red", 5, Color.red, Color.green),
            ("bonus_green", 10, Color.green, Color.magenta), ("bonus_yellow", 20, Color.yellow, Color.blue),
            ("bonus_blue", 25, Color.blue, Color.yellow), ("bonus_orange", 30, Color.yellow, Color.green),
            ("bonus_purple", 30, Color.magenta, Color.white),
        };
        foreach (var (tag, points, light, player) in cases)
        {
            var score = b.score;
            Run("enter " + tag + " Player");
            Assert.Equal(score + points, b.score);
            Assert.True(Get<Light>("Light").enabled);
            Assert.Equal(light, Get<Light>("Light").color);
            Assert.Equal(player, Get<MeshRenderer>("Player").materials[1].color);
            Assert.Null(Host.Find(tag));
        }
        Assert.Equal("121\nbest:121", Get<GUIText>("Score").text);
    }

    [Fact]
    public void HazardsCostLivesAndTheLastReloadsTheMenuOnlyWithArc2()
    {
        Host.Load("Arcade");
        Run("enter bonus Player", "enter destr Player");
        Assert.False(Get<Light>("Light").enabled);
        Assert.Equal("2", Get<GUIText>("Hearts").text);
        Assert.Equal("3", Get<GUIText>("Falls").text);
        // With arc_2 off, three more hits take the hearts from 2 to -1 without leaving the round.
        // With arc_2 back on, the next hit loads the menu.
        Get<bonus>("Player").arc_2 = false;
        Run("enter destr Player", "enter destr Player", "enter destr Player");
        Assert.Equal("-1", Get<GUIText>("Hearts").text);
        Get<bonus>("Player").arc_2 = true;
        Run("enter destr Player");
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void ScoreTiersSpeedUpThePlaneAndRaiseTheSpawn()
    {
        Host.Load("Arcade");
        foreach (var (score, speed, height) in new[] { (299f, 0.7f, 12f), (950f, 1.1f, 16f), (1400f, 1.3f, 19f) })
        {
            Get<bonus>("Player").score = score;
            Run("frames 1");
            Assert.Equal(speed, Get<scrollingTexture>("Plane").speed);
            Assert.Equal(height, At("Spawn").y);
        }
    }

    [Fact]
    public void EscapeReturnsToTheMenuAndTheBestScoreOutlivesTheProgram()
    {
        Host.Load("Arcade");
        // Escape must be held through a frame; the menu loads at the end of that frame.
        Run("enter bonus_purple Player", "hold Escape", "frames 1", "release Escape");
        Assert.Equal("Play", Application.loadedLevelName);
        Run("click Play", "enter bonus Player");
        Assert.Equal("1\nbest:30", Get<GUIText>("Score").text);
        Host.Quit();
        // Reassigning the path drops the cached values, so they are read back from the file that
        // Quit wrote, as on a fresh start.
        PlayerPrefs.path = PlayerPrefs.path;
        Host.Load("Arcade");
        Run("frames 1");
        Assert.Equal("\nbest:30", Get<GUIText>("Score").text);
    }

    [Fact]
    public void TimeCounterDropsByOneAFrame()
    {
        Host.Load("Arcade");
        Run("frames 10");
        Assert.Equal("9990", Get<TextMesh>("Time").text);
    }

    [Fact]
    public void CatcherCountsMissedBonusesDownToAReload()
    {
        Host.Load("Arcade");
        Run("enter destr Catcher", "enter Destroy Catcher", "enter bonus Catcher", "enter bonus_green Catcher");
        Assert.Null(Host.Find("Destroy"));
        Assert.Equal("1", Get<GUIText>("cubez").text);
        Run("enter bonus_blue Catcher");
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void KeysAndTiltMoveThePlayerSideways()
    {
        Host.Load("Arcade");
        // At speed 10 and 1/60 s a frame, 60 frames with D add 10 and 30 frames with A take 5,
        // leaving 5. A tilt of 1.5 is capped at 1, so 60 more frames add 10.
        Run("hold D", "frames 60", "release D", "hold A", "frames 30", "release A");
        Assert.Equal(5, At("Player").x, 3);
        Run("tilt 1.5", "frames 60");
        Assert.Equal(15, At("Player").x, 3);
    }

    [Fact]
    public void ControlOptionsSwitchBetweenTouchAndTilt()
    {
        Host.Load("Arcade");
        // The screen's middle is at 540. Thirty frames at x 1000 move the player right by 5, then
        // 60 frames at x 10 move it left by 10, ending at -5.
        Run("click Touchpad", "touch 1000", "frames 30", "touch 10", "frames 60", "touch");
        Assert.Null(Host.Find("Touchpad"));
        Assert.Equal(-5, At("Player").x, 3);
        Run("click Accelerometer", "tilt 0.5", "frames 60");
        Assert.NotNull(Host.Find("Touchpad"));
        Assert.True(Get<ControllerAc>("Player").acceler);
        Assert.Equal(5, At("Player").x, 3);
    }

    [Fact]
    public void PortalsSendThePlayerOverAndBackOnlyAfterItLeaves()
    {
        Host.Load("Arcade");
        Run("enter Player PortalA");
        Assert.Equal(4, At("Player").x);
        Run("enter Player PortalB");
        Assert.Equal(4, At("Player").x);
        // Entering PortalB again at once leaves the player at 4. Only after it has left does the
        // next entry send it back to -4.
        Run("exit Player PortalB", "enter Player PortalB");
        Assert.Equal(-4, At("Player").x);
    }

    [Fact]
    public void PlatformTurnsAboutUpThenForwardEachFrame()
    {
        Host.Load("Arcade");
        Get<rotate>("Platform").speed = 90;
        Run("frames 1");
        var up = Host.Find("Platform").transform.up;
        Assert.Equal(0, up.x, 4);
        Assert.Equal(0, up.y, 4);
        Assert.Equal(1, up.z, 4);
    }

    [Fact]
    public void PlaneScrollsWithTotalTime()
    {
        Host.Load("Arcade");
        Run("frames 2");
        // Time.time carries over from earlier tests, so the offset is compared with it times the
        // 0.7 speed rather than with 2/60.
        Assert.Equal(Time.time * 0.7f, Get<MeshRenderer>("Plane").material.mainTextureOffset.y, 4);
    }

    [Fact]
    public void TimerBarShrinksWithTimeAndLoadsTheMenuWhenItRunsOut()
    {
        Host.Load("Arcade");
        Run("frames 1");
        // On the 1080-wide screen the bar starts at x 270 and 540 wide; a time of 50 halves the
        // width to 270.
        Assert.StartsWith("(x:270, y:96, width:540, height:60)", GUI.boxes[0]);
        Get<timer>("Timer").time = 50;
        Run("frames 1");
        Assert.StartsWith("(x:270, y:96, width:270, height:60)", GUI.boxes[0]);
        Get<timer>("Timer").time = 0.01f;
        Run("frames 1");
        Assert.Equal("Play", Application.loadedLevelName);
    }

    [Fact]
    public void EachClickTogglesBothAnimators()
    {
        Host.Load("Arcade");
        Run("click Platform");
        Assert.False(Get<Animator>("L").enabled);
        Assert.False(Get<Animator>("R").enabled);
        Run("click Platform");
        Assert.True(Get<Animator>("L").enabled);
    }
}
