/*
 * While GamePlay.GameStart is set, counts timeLeft down by Time.deltaTime and shows it truncated
 * (99.98 shows 99); at zero it holds 0 and calls Timeup each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
    public static int currentLevel;
    public static float timeLeft;

    // Update is called once per frame
    void Update()
    {
        if (!GamePlay.GameStart)
            return;
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            timeLeft = 0;
            GameObject.Find("GamePlay").GetComponent<GamePlay>().Timeup();
        }
        GetComponent<Text>().text = ((int)timeLeft).ToString();
    }
}
