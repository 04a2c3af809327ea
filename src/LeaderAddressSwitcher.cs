/*
 * Hands an NPC between patrol and addressing: within 0.99 units of destination it disables
 * EnemypetrolAI and enables LeaderAddressing, and once firstFire is set it re-enables patrol,
 * destroys LeaderAddressing and removes itself.
 */
using UnityEngine;

public class LeaderAddressSwitcher : MonoBehaviour {
    public GameObject destination;

    void Start()
    {

    }

    void Update()
    {

        if(FPSInputController.firstFire)
        {
            gameObject.GetComponent<EnemypetrolAI>().enabled = true;
            gameObject.GetComponent<LeaderAddressing>().enabled = false;
            Destroy(gameObject.GetComponent<LeaderAddressing>());
            Destroy(this);
            
        }
        else
        {
            if (Vector3.Distance(transform.position, destination.transform.position) < 0.99f)
            {
                gameObject.GetComponent<EnemypetrolAI>().enabled = false;
                gameObject.GetComponent<LeaderAddressing>().enabled = true;


            }
        }

    }
}
