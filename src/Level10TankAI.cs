/*
 * Tank that, 3 seconds after the first shot, eases its turret toward target and launches a single
 * rocket with a dust effect, only while OilTanker still exists.
 */
using UnityEngine;

public class Level10TankAI : MonoBehaviour {
    public GameObject turret;
    public GameObject target;
    public GameObject rocketPrefab;

    public GameObject rocketFirePos;
    public GameObject OilTanker;

    bool allowFire;

    bool fireOnce = true;
    public GameObject DustEffect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (OilTanker && allowFire)
        {
            turret.transform.rotation = Quaternion.Slerp(turret.transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 0.6f);
            turret.transform.eulerAngles = new Vector3(turret.transform.eulerAngles.x, turret.transform.eulerAngles.y, turret.transform.eulerAngles.z);
            // Scheduled again every frame while allowed; the first call lands about 5 seconds
            // after firing is allowed and fireOnce makes it the only launch.
            Invoke("FireRocket", 5);
        }

        if (FPSInputController.firstFire)
        {
            // Scheduled every frame after the first shot; each call just sets the same flag.
            Invoke("AllowFireTrue", 3);
        }
	}

    void AllowFireTrue()
    {
        allowFire = true;
    }

    void FireRocket()
    {
        // Rechecks OilTanker, since it may be destroyed during the delay.
        if (OilTanker && fireOnce)
        {
           GameObject go= (GameObject)Instantiate(rocketPrefab, rocketFirePos.transform.position, rocketFirePos.transform.rotation);
            go.GetComponent<Rigidbody>().AddForce(go.transform.forward * 6000);
            DustEffect.SetActive(true);
            fireOnce = false;
        }

    }
    void ChangeAnim()
    {

    }
}
