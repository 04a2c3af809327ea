/*
 * Aims a turret at the object named Player and launches one rocket. Each frame a pointer object is
 * turned toward the target, and the turret eases toward the pointer's rotation.
 */
using UnityEngine;

public class TankTurretRotator : MonoBehaviour {
    GameObject target;
    public GameObject myTurret;
    Vector3 deleteme;
    public GameObject rocketPrefab;
    public Transform rocketInsPoint;
    private bool oneRocketFire;
    Quaternion targetRot;
    Vector3 direction;
    public GameObject tempPointer;
    bool rocketFired;

    // Use this for initialization
    void Start()
    {
        oneRocketFire = false;
        if (GameObject.Find("Player"))
        {
            target = GameObject.Find("Player");
        }
        targetRot = target.transform.rotation;
    } 

    // Update is called once per frame
    void Update () {
        tempPointer.transform.LookAt(target.transform.position);
        // A Lerp factor of 0.1 closes a tenth of the remaining angle each frame, so the turn slows
        // as it nears the target.
        myTurret.transform.rotation = Quaternion.Lerp(myTurret.transform.rotation, tempPointer.transform.rotation, .1f); 
        Invoke("FireOneRocket", 3.0f);
    }
    void FireOneRocket()
    {
        // Update schedules this call every frame, and the flag lets only the first call spawn a
        // rocket.
        if (!oneRocketFire)
        {
            GameObject rocket = Instantiate(rocketPrefab, rocketInsPoint.position, rocketInsPoint.rotation) as GameObject;
            oneRocketFire = true;
        }
    }
}
