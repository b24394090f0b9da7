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
}
