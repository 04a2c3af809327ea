/*
 * Mirrors this object's enabled state onto the listed objects: enabling it activates every one of
 * them, and disabling it deactivates every one.
 */
using UnityEngine;

public class TurnItOn : MonoBehaviour {
    public GameObject[] TurnGOItOn;
    void Start()
    {
    }
    void Update()
    {
    }
    void OnEnable()
    {
       for (int i = 0; i < TurnGOItOn.Length; i++)
            TurnGOItOn[i].SetActive(true);
    }
    void OnDisable()
    {
        for (int i = 0; i < TurnGOItOn.Length; i++)
            TurnGOItOn[i].SetActive(false);
    }
}
