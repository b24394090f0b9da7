using UnityEngine;

public class ParkingTrigger : MonoBehaviour
{
    public static GameObject PlayerCar;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != PlayerCar)
            return;
        // carReset puts the car back here.
        GamePlay.respawnObject = gameObject;
        // Only the current target counts, so each spot counts once.
        if (gameObject == GamePlay.objContainer && GamePlay.ParkingAreaLeft > 0)
            GameObject.Find("GamePlay").GetComponent<GamePlay>().onParked();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject != PlayerCar)
            return;
        GamePlay gamePlay = GameObject.Find("GamePlay").GetComponent<GamePlay>();
        gamePlay.StartCoroutine(gamePlay.collisioneffect());
    }
}
