using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    public static float _distance, _height;

    // Stands _distance behind the player car and _height above it, looking at it.
    void LateUpdate()
    {
        Transform car = ParkingTrigger.PlayerCar.transform;
        transform.position = car.position - car.forward * _distance + Vector3.up * _height;
        transform.LookAt(car);
    }
}
