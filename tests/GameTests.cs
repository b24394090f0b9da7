/*
 * Plays whole levels through the same command lines the example host reads, then checks what comes
 * back: status lines, console output, stored preferences and scene objects found by name. Start
 * clears preferences and sign-in and points Console at the test's writer before loading, so ad,
 * achievement and URL lines written during the load are captured. Run plays commands in order and
 * returns the last status. Expected times follow Program's arithmetic, where wait s plays s/0.02
 * frames.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so all the tests sit in one class and run one at a time.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with an empty writer.
    /// </summary>
    StringWriter output = new StringWriter();

    // Loads the level with fresh preferences, catching the lines written.
    void Start(string level)
    {
        // PlayerPrefs is static and kept in memory, so scores and progress from earlier tests
        // would otherwise leak in.
        PlayerPrefs.DeleteAll();
        Social.localUser.authenticated = false;
        Console.SetOut(output);
        Program.Load(level);
    }

    static string Run(params string[] commands)
    {
        string status = null;
        foreach (string command in commands)
            status = Program.Command(command);
        return status;
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    [Fact]
    public void ALevelStarts()
    {
        Start("Level1");
        // One frame runs the Start methods: countdown panel 6 shows 3, and Level1 gives 100
        // seconds.
        Assert.Contains("| panels 6 | P_txt 3  /  F : 5 |", Run("wait 0.02"));
        Assert.Equal("3", Program.Text("Countdown"));
        Assert.Equal(100, timer.timeLeft);
        Assert.True(Find("Car1").rigidbody.isKinematic);
        Assert.NotNull(Find("Spot1"));
        Assert.Null(Find("Spot2"));
        Assert.Contains("| panels 8 |", Run("wait 4.98"));
        string status = Run("click startGame", "wait 1");
        Assert.Contains("| panels 5 7 |", status);
        // The timer shows timeLeft truncated, so about 99 seconds left reads as 99.
        Assert.Contains("| time 99 |", status);
        Assert.Contains(" free |", status);
    }

    [Fact]
    public void AchievementsCountTheLevelsScore()
    {
        string[] play = { "wait 5", "click startGame", "park", "park", "park", "park", "park", "wait 2" };
        Start("Level10");
        // Sets up Level10 with nine levels done, 99000 points and a signed-in player; the play
        // then finishes the level.
        Run("pref LevelCompleted 9", "pref TotalScore 99000", "signin");
        Run(play);
        Assert.Contains("ReportProgress YOUR_ACHIEVEMENT_ID_1 ", output.ToString());
        Assert.Contains("ReportProgress YOUR_ACHIEVEMENT_ID_3 ", output.ToString());
        Assert.DoesNotMatch("ACHIEVEMENT_ID_[245]", output.ToString());
        Social.localUser.authenticated = false;
        output.GetStringBuilder().Clear();
        Run("click Retry");
        Run(play);
        // Once signed out, replaying the same level reports nothing, even though the stub's
        // ReportProgress would still print.
        Assert.DoesNotContain("ReportProgress", output.ToString());
    }

    [Fact]
    public void Parking()
    {
        Start("Level2");
        Run("pref LevelCompleted 5", "wait 5", "click startGame");
        for (int i = 1; i <= 5; i++)
        {
            Assert.Contains("| P_txt 3  /  F : " + (5 - i) + " |", Run("park"));
            // Each park drives onto the current objContainer; until the last one, the target then
            // moves to the next spot.
            if (i < 5) Assert.Same(Find("Spot" + (i + 1)), GamePlay.objContainer);
        }
        string status = Run("wait 1");
        // Built from timer.timeLeft as it stands after the run.
        int score = 5000 + 1500 + 20 * (int)timer.timeLeft;
        Assert.Contains("| panels 0 |", status);
        Assert.Contains("| Score : " + score + " |", status);
        Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
        // Finishing Level2 with LevelCompleted already at 5 leaves it at 5; finishing Level20
        // below sets 20 and shows panel 2 instead of 0.
        Assert.Equal(5, PlayerPrefs.GetInt("LevelCompleted"));
        Program.Load("Level20");
        Assert.Contains("| panels 2 |", Run("wait 5", "click startGame", "park", "park", "park", "park", "park", "wait 1"));
        Assert.Equal(20, PlayerPrefs.GetInt("LevelCompleted"));
    }

    [Fact]
    public void Collisions()
    {
        Start("Level1");
        Run("pref TotalScore 100", "wait 5", "click startGame", "park");
        // The first hit lowers P_txt's first number from 3 to 2 and leaves the spot count as it
        // is.
        Assert.Contains("| P_txt 2  /  F : 4 |", Run("hit"));
        Assert.True(Find("CollisionSprite").GetComponent<Image>().enabled);
        Run("wait 1.52");
        Assert.False(Find("CollisionSprite").GetComponent<Image>().enabled);
        Run("hit", "wait 1.52", "hit");
        // After the third hit the result waits: the level is still running 1.4 s later, and shows
        // panel 1 with P_txt 0 after 0.12 s more.
        Assert.Contains("| panels 5 7 |", Run("wait 1.4"));
        Assert.Contains("| panels 1 | P_txt 0  /  F : 4 |", Run("wait 0.12"));
        Assert.Contains("| Score : 1000 |", Program.Status());
        // The TotalScore of 100 set at the start plus the level's 1000 gives 1100.
        Assert.Equal(1100, PlayerPrefs.GetInt("TotalScore"));

        Start("Level1");
        // Start clears the preferences again, so TotalScore begins at 0 and the 5000 comes from
        // this run alone.
        Run("wait 5", "click startGame", "hit", "wait 1.52", "hit", "wait 1.52", "park", "park", "park", "park", "park", "hit", "hit");
        Assert.Contains("| panels 1 |", Run("wait 1.5"));
        Assert.Equal(5000, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void TimeUp()
    {
        Start("Level1");
        string status = Run("wait 5", "click startGame", "park", "wait 101");
        Assert.Contains("| panels 4 |", status);
        Assert.Contains(" kinematic |", status);
        Assert.Contains("| Score : 1000 |", status);
    }

    [Fact]
    public void CarReset()
    {
        Start("Level1");
        Transform car = Find("Car1").transform;
        Run("wait 5", "click startGame", "drive 7 20", "click carReset");
        Assert.Equal("(0.0, 2.0, 0.0)", car.position.ToString());
        Find("Spot1").transform.eulerAngles = new Vector3(0, 30, 0);
        // Parking on Spot1 enters its trigger, which makes it GamePlay.respawnObject, so the next
        // reset uses Spot1 at z 50 and its 30° yaw.
        Run("park", "drive 7 20");
        car.rigidbody.velocity = new Vector3(1, 0, 1);
        car.rigidbody.angularVelocity = new Vector3(0, 1, 0);
        Run("click carReset");
        Assert.Equal("(0.0, 1.8, 50.0)", car.position.ToString());
        // 210 is the spot's 30 plus 180.
        Assert.Equal(210, car.eulerAngles.y);
        Assert.Equal(Vector3.zero, car.rigidbody.velocity);
        Assert.Equal(Vector3.zero, car.rigidbody.angularVelocity);
    }

    [Fact]
    public void PauseAndWarnings()
    {
        Start("Level1");
        Assert.Contains("| panels 8 |", Run("wait 5", "key Escape"));
        Run("click startGame", "wait 1");
        string status = Run("click Pause", "wait 2");
        // While paused, timeScale is 0, so the 2 s wait plays frames of zero length and the clock
        // stays at 99.
        Assert.Contains("| panels 3 | P_txt 3  /  F : 5 | Distance_mesh 0.25 | time 99 |", status);
        Assert.Contains("| timeScale 0 |", status);
        Assert.Contains("| time 98 |", Run("click Resume", "wait 1"));
        Assert.Contains("| panels 9 |", status = Run("key Escape"));
        Assert.Contains("| timeScale 0 |", status);
        Assert.Contains("| panels 5 7 |", Run("click warning_cancel"));
        Run("click Pause", "key Escape");
        // Escape over the pause panel, followed by cancel, returns to pause panel 3 rather than to
        // play.
        Assert.Contains("| panels 3 |", Run("click warning_cancel"));
    }

    [Fact]
    public void Scenes()
    {
        Start("Level1");
        Assert.StartsWith("Level2 | panels 6 |", Run("wait 5", "click Next"));
        Assert.Equal(140, timer.timeLeft);
        Run("wait 5", "click startGame", "park");
        Assert.StartsWith("Level2 | panels 6 | P_txt 3  /  F : 5 |", Run("click Retry"));
        // Each pair is a button clicked from the pause panel and the scene it should load; each
        // one must also restore timeScale to 1.
        foreach (string[] load in new[] { new[] { "Level", "LevelSelection" }, new[] { "Quit_app", "LevelSelection" }, new[] { "Menu", "MainMenu" } })
        {
            Start("Level1");
            Run("wait 1", "click Pause");
            Assert.Equal(load[1], Run("click " + load[0]));
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void Cameras()
    {
        Start("Level1");
        Camera[] cams = { Find("Camera").GetComponent<Camera>(), Find("CameraATM").GetComponent<Camera>() };
        Run("wait 0.02");
        // If Car1 is at the origin with zero angles, forward is (0, 0, 1) and PlayerCamera's
        // formula gives (0, _height, -_distance), so this expects a height of 1.75 and a distance
        // of 4.5.
        Assert.Equal(new Vector3(0, 1.75f, -4.5f), cams[0].transform.position);
        Assert.Contains("| cam_ 1 |", Run("click changeCamera"));
        Assert.True(cams[1].enabled && cams[1].GetComponent<AudioListener>().enabled);
        Assert.False(cams[0].enabled || cams[0].GetComponent<AudioListener>().enabled);
        Assert.Contains("| cam_ 0 |", Run("click changeCamera"));
        Image icon = Find("CameraMini").GetComponent<Image>();
        Assert.Contains("| Map Camera on |", Run("click Camera2"));
        Assert.Equal(1f, icon.color.a);
        Assert.Contains("| Map Camera off |", Run("click Camera2"));
        Assert.Equal(40 / 255f, icon.color.a);
    }

    [Fact]
    public void ArrowAndDistance()
    {
        Start("Level1");
        Assert.Contains("| Distance_mesh 0.25 |", Run("wait 0.02"));
        Transform arrow = Find("Arrow").transform;
        Run("drive 50 0");
        // -45 is LookAt's yaw atan2(d.x, d.z) from (50, y, 0) toward Spot1 at (0, 0, 50), that is
        // atan2(-50, 50).
        Assert.Equal(-45, arrow.eulerAngles.y, 1);
        Run("wait 5", "click startGame", "park", "park", "park", "park", "park", "wait 1");
        Assert.Contains("| panels 0 |", Run("wait 0.02"));
    }

    [Fact]
    public void Ads()
    {
        Start("Level1");
        Run("wait 0.02");
        Assert.Contains("Ad loaded: YOUR_INTERSTITIAL_AD_UNIT_ID_2", output.ToString());
        Run("wait 5");
        Assert.Equal("SG", PlayerPrefs.GetString("Admob"));
        Assert.Contains("Ad loaded: YOUR_INTERSTITIAL_AD_UNIT_ID_1", output.ToString());
        Run("click Pause");
        Assert.Contains("Ad shown: YOUR_INTERSTITIAL_AD_UNIT_ID_1", output.ToString());
        Assert.Equal("Testing", PlayerPrefs.GetString("Admob"));
    }

    [Fact]
    public void Links()
    {
        Start("Level1");
        Run("click AD1", "click AD2", "click AD3", "click AD4", "click AD5");
        // Expects each link in click order, and from AD2 on each is preceded by a line with the
        // button's name.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.dordelix.BlockyCarParking\nAD2\nOpenURL https://play.google.com/store/apps/details?id=com.dordelix.boatparking\nAD3\nOpenURL https://play.google.com/store/apps/details?id=com.dordelix.sniperjunglehunting\nAD4\nOpenURL https://play.google.com/store/apps/details?id=com.dordelix.BlockyCarParking\nAD5\nOpenURL https://play.google.com/store/apps/details?id=com.dordelix.ballbalance", output.ToString());
    }

    [Fact]
    public void Volumes()
    {
        Start("Level1");
        // Both values parse as floats, so they are stored as float preferences and reach
        // MasterAudio's volumes within one frame.
        Assert.Contains("| volumes 0.5 0.25", Run("pref VolumeLevel 0.5", "pref SFXVolumeLevel 0.25", "wait 0.02"));
    }

    [Fact]
    public void DeleteUnusedItem()
    {
        Start("Level1");
        Run("wait 0.02");
        GameObject[] cars = { Find("Car1"), Find("Car2") };
        // Find skips inactive objects, so Car1 is found afterwards only if DeleteUnusedItem makes
        // it active again; Car2 must leave the scene.
        cars[0].SetActive(false);
        LevelScene.gamePlay.DeleteUnusedItem(cars);
        Assert.Same(cars[0], Find("Car1"));
        Assert.Null(Find("Car2"));
    }

    [Fact]
    public void WheelRotaion()
    {
        Start("Level1");
        Run("wait 0.02");
        Find("Tyre").transform.eulerAngles = new Vector3(10, 20, 30);
        Find("Car1").transform.eulerAngles = new Vector3(0, 90, 0);
        // The Tyre's angles must reach all four wheels, while Wheels follows Car1's position and
        // yaw.
        Run("drive 3 4");
        Transform wheels = Find("Wheels").transform;
        for (int i = 0; i < 4; i++)
            Assert.Equal(new Vector3(10, 20, 30), wheels.GetChild(i).eulerAngles);
        Assert.Equal("(3.0, 0.0, 4.0)", wheels.position.ToString());
        Assert.Equal(90, wheels.rotation.eulerAngles.y);
    }
}
