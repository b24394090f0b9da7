/*
 * Each frame, gives every Bogi1 object the tyre's world rotation and snaps this object to the
 * player's position and rotation.
 */
using UnityEngine;

public class WheelRotaion : MonoBehaviour
{
    public GameObject[] Bogi1;
    public GameObject player;
    public GameObject tyre;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        for (int a = 0; a < Bogi1.Length; a++)
        {
            Bogi1[a].transform.eulerAngles = new Vector3(tyre.transform.eulerAngles.x, tyre.transform.eulerAngles.y, tyre.transform.eulerAngles.z);

            // With an empty Bogi1 this loop never runs, so this object stops following player.
            transform.position = player.transform.position;
            transform.rotation = player.transform.rotation;
        }
    }
}
