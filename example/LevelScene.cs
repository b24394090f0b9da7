/*
 * Fills a freshly cleared scene with the objects a level needs, each under the name and with the
 * components that later code looks up, and creates GamePlay last, handing it its arrays.
 * Application.LoadLevel calls Build through the delegate that Program.Load sets. Nothing runs
 * until the next Engine.Frame, so GamePlay's Start already sees the fields set here.
 */
using UnityEngine;
using UnityEngine.UI;

// Unity's part: builds a level's scene with the objects that GamePlay's fields and names need.
public class LevelScene
{
    public static GamePlay gamePlay;

    // MainMenu and LevelSelection are no part of this code: they stay empty.
    public static void Build(string level)
    {
        // Cleared first so that a scene that is not a level leaves gamePlay null, which makes
        // Program.Status print the level name alone.
        gamePlay = null;
        if (!level.StartsWith("Level") || level == "LevelSelection")
            return;
        GameObject[] UI = new GameObject[10];
        for (int i = 0; i < UI.Length; i++)
            UI[i] = new GameObject("UI" + i);
        Child(UI[6], "Countdown").AddComponent<Text>();
        // Time must stay UI7's first child, because Status reads the clock through
        // UI[7].transform.GetChild(0).
        GameObject time = Child(UI[7], "Time");
        time.AddComponent<Text>();
        time.AddComponent<timer>();
        new GameObject("CollisionSprite").AddComponent<Image>();
        new GameObject("CameraMini").AddComponent<Image>();
        new GameObject("P_txt").AddComponent<Text>();
        new GameObject("Distance_mesh").AddComponent<Text>();
        new GameObject("score_txt").AddComponent<Text>();
        new GameObject("Map Camera").AddComponent<Camera>();

        GameObject[] cam_ = { new GameObject("Camera"), new GameObject("CameraATM") };
        foreach (GameObject cam in cam_)
        {
            cam.AddComponent<Camera>();
            cam.AddComponent<AudioListener>();
        }
        cam_[0].AddComponent<PlayerCamera>();
        cam_[1].AddComponent<PlayerCameraATM>();

        GameObject[] Players = { new GameObject("Car1"), new GameObject("Car2") };
        foreach (GameObject car in Players)
        {
            car.AddComponent<Rigidbody>();
            // Program.Frame passes this Collider to OnTriggerEnter, and Status reads Car1's
            // Rigidbody.
            car.AddComponent<Collider>();
        }
        WheelRotaion wheels = new GameObject("Wheels").AddComponent<WheelRotaion>();
        wheels.player = Players[0];
        wheels.tyre = new GameObject("Tyre");
        wheels.Bogi1 = new GameObject[4];
        for (int i = 0; i < 4; i++)
            wheels.Bogi1[i] = Child(wheels.gameObject, "Wheel" + i);

        GameObject[] parkingArea = new GameObject[5];
        for (int i = 0; i < parkingArea.Length; i++)
        {
            parkingArea[i] = new GameObject("Spot" + (i + 1));
            // Spot i+1 sits 50·(i+1) along z: Spot1 at z 50, Spot5 at z 250.
            parkingArea[i].transform.position = new Vector3(0, 0, 50 * (i + 1));
            parkingArea[i].AddComponent<ParkingTrigger>();
            Child(parkingArea[i], "Ground").AddComponent<Renderer>();
        }
        // StartPoint stays at the origin with a trigger, so Program.Frame can report it entered
        // just like a spot.
        new GameObject("StartPoint").AddComponent<ParkingTrigger>();
        GameObject shadow = new GameObject("Shadow");
        Child(shadow, "ShadowImage");

        gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
        gamePlay.UI = UI;
        gamePlay.cam_ = cam_;
        gamePlay.Players = Players;
        // Arrow is Car1's child, so the stub's Transform carries it along as the car moves.
        gamePlay.arrow = Child(Players[0], "Arrow");
        gamePlay.parkingArea = parkingArea;
        gamePlay.shadow = shadow;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
