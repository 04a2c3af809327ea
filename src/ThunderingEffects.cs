/*
 * Spawns a small or big thunder effect at random spawn points, first after seven seconds and then
 * every repeatAfter seconds, because each call schedules the next one.
 */
using UnityEngine;

public class ThunderingEffects : MonoBehaviour {
    public GameObject thunderPrefabSmall;
    public GameObject thunderPrefabBig;
    public GameObject[] thunderPos;
    public float repeatAfter;
	// Use this for initialization
	void Start () {
        Invoke("ThunderCall", 7.0f);
	}
	
	// Update is called once per frame
	void Update () {
	}
    void ThunderCall()
    {
        // The integer Random.Range excludes its upper bound, so this returns 0 or 1 with even
        // odds. Position and rotation indices are drawn separately and may come from different
        // points.
        if (Random.Range(0, 2) == 1)
            Instantiate(thunderPrefabSmall, thunderPos[Random.Range(0,thunderPos.Length)].transform.position, thunderPos[Random.Range(0,thunderPos.Length)].transform.rotation);
        else
            Instantiate(thunderPrefabBig, thunderPos[Random.Range(0,thunderPos.Length)].transform.position, thunderPos[Random.Range(0,thunderPos.Length)].transform.rotation);
        Invoke("ThunderCall", repeatAfter);
    }
}
