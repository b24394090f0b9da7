using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so all the tests sit in one class and run one at a time.
public class GameTests
{
    StringWriter output = new StringWriter();

    // Loads the level with fresh preferences, catching the lines written.
    void Start(string level)
    {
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
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    [Fact]
    public void ALevelStarts()
    {
        Start("Level1");
        Assert.Contains("| panels 6 | P_txt 3  /  F : 5 |", Run("wait 0.02"));
        Assert.Equal("3", Text("Countdown"));
        Assert.Equal(100, timer.timeLeft);
        Assert.True(Find("Car1").rigidbody.isKinematic);
        Assert.NotNull(Find("Spot1"));
        Assert.Null(Find("Spot2"));
        Assert.Contains("| panels 8 |", Run("wait 4.98"));
        string status = Run("click startGame", "wait 1");
        Assert.Contains("| panels 5 7 |", status);
        Assert.Contains("| time 99 |", status);
        Assert.Contains(" free |", status);
    }

    [Fact]
    public void AchievementsCountTheLevelsScore()
    {
        string[] play = { "wait 5", "click startGame", "park", "park", "park", "park", "park", "wait 2" };
        Start("Level10");
        Run("pref LevelCompleted 9", "pref TotalScore 99000", "signin");
        Run(play);
        Assert.Contains("ReportProgress YOUR_ACHIEVEMENT_ID_1 ", output.ToString());
        Assert.Contains("ReportProgress YOUR_ACHIEVEMENT_ID_3 ", output.ToString());
        Assert.DoesNotMatch("ACHIEVEMENT_ID_[245]", output.ToString());
        Social.localUser.authenticated = false;
        output.GetStringBuilder().Clear();
        Run("click Retry");
        Run(play);
        Assert.DoesNotContain("ReportProgress", output.ToString());
    }
}
