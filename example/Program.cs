/*
 * Main loads a level, then runs Command on each input line and prints the status line it returns.
 * Commands either advance the scene in Frame steps or reach GamePlay directly through SendMessage,
 * preferences or sign-in. Frame follows each Engine frame with its own trigger test, since the
 * stub has no physics. Status folds the scene's state, taken from GamePlay's arrays and from named
 * objects, into one line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: loads a level, plays 0.02 s frames and passes on what the player does, one
// command a line from standard input.
public class Program
{
    /// <summary>
    /// Holds the triggers the car is currently within. An entry fires only when a trigger is added
    /// here, so staying on a spot does not fire again until the car leaves it.
    /// </summary>
    static HashSet<GameObject> inside = new HashSet<GameObject>();

    static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Level1");
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    // Sets up the host's scenes in build order and loads the level.
    public static void Load(string level)
    {
        List<string> levels = new List<string> { "MainMenu", "LevelSelection" };
        // Level1 to Level20 get build indexes 2 to 21, after MainMenu and LevelSelection, so
        // LoadLevel(int) and loadedLevel follow this order.
        for (int i = 1; i <= 20; i++)
            levels.Add("Level" + i);
        Application.levels = levels.ToArray();
        Application.build = LevelScene.Build;
        Application.LoadLevel(level);
    }

    // Carries out one command and gives the status line.
    public static string Command(string line)
    {
        string[] word = line.Split(' ');
        // Kept to spot a command that reloaded the scene, such as a Retry click, which makes a new
        // GamePlay even for the same level name.
        GamePlay before = LevelScene.gamePlay;
        GameObject car = ParkingTrigger.PlayerCar;
        switch (word[0])
        {
            case "wait":
                // Plays whole 0.02 s frames, rounded: wait 4.98 plays 249 frames and wait 1.52
                // plays 76.
                for (int i = (int)Math.Round(float.Parse(word[1]) / 0.02f); i > 0; i--)
                    Frame();
                break;
            case "click":
                // Runs the named method on GamePlay, private ones too, with no frame after it.
                LevelScene.gamePlay.gameObject.SendMessage(word[1]);
                break;
            case "key":
                // The key stays pressed for this one frame, because Engine.Frame clears the keys
                // at its end.
                Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
                Frame();
                break;
            case "drive":
                Drive(car, float.Parse(word[1]), float.Parse(word[2]));
                break;
            case "park":
                Vector3 target = GamePlay.objContainer.transform.position;
                Drive(car, target.x, target.z);
                break;
            case "hit":
                // Sent straight to objContainer's components with the player car as the other
                // object; no frame follows.
                GamePlay.objContainer.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
                break;
            case "pref":
                int whole;
                float number;
                // Tries an int first, then a float, then the plain text: 9 is stored as an int and
                // 0.5 as a float.
                if (int.TryParse(word[2], out whole)) PlayerPrefs.SetInt(word[1], whole);
                else if (float.TryParse(word[2], out number)) PlayerPrefs.SetFloat(word[1], number);
                else PlayerPrefs.SetString(word[1], word[2]);
                break;
            case "signin":
                Social.localUser.authenticated = true;
                break;
        }
        // A level loaded by the command starts.
        if (LevelScene.gamePlay != before && LevelScene.gamePlay != null)
            Frame();
        return Status();
    }

    static void Drive(GameObject car, float x, float z)
    {
        car.transform.position = new Vector3(x, car.transform.position.y, z);
        Frame();
    }

    // One frame, then OnTriggerEnter for each active ParkingTrigger the car has come within 1 unit of.
    static void Frame()
    {
        Engine.Frame(0.02f);
        GameObject car = ParkingTrigger.PlayerCar;
        foreach (GameObject o in Engine.objects.ToArray())
        {
            if (o.GetComponent<ParkingTrigger>() == null)
                continue;
            Vector3 d = o.transform.position - car.transform.position;
            // The test is a square reaching 1 unit each way on x and z, and height is ignored. An
            // inactive trigger counts as left, so reactivating it can fire again.
            if (!o.activeInHierarchy || Math.Abs(d.x) > 1 || Math.Abs(d.z) > 1)
                inside.Remove(o);
            else if (inside.Add(o))
                o.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        }
    }

    public static string Status()
    {
        GamePlay g = LevelScene.gamePlay;
        if (g == null)
            return Application.loadedLevelName;
        List<int> panels = new List<int>();
        for (int i = 0; i < g.UI.Length; i++)
            if (g.UI[i].activeSelf) panels.Add(i);
        GameObject car = g.Players[0];
        return Application.loadedLevelName + " | panels " + string.Join(" ", panels)
            + " | P_txt " + Text("P_txt") + " | Distance_mesh " + Text("Distance_mesh")
            + " | time " + g.UI[7].transform.GetChild(0).GetComponent<Text>().text + " | " + Text("score_txt")
            + " | car " + car.transform.position + (car.rigidbody.isKinematic ? " kinematic" : " free")
            + " | timeScale " + Time.timeScale + " | cam_ " + (g.cam_[0].GetComponent<Camera>().enabled ? 0 : 1)
            + " | Map Camera " + (GameObject.Find("Map Camera").GetComponent<Camera>().enabled ? "on" : "off")
            + " | volumes " + MasterAudio.PlaylistMasterVolume + " " + MasterAudio.MasterVolumeLevel;
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }
}
