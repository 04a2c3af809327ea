/*
 * Keeps the first instance across scene loads and destroys the game object of any later copy.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

    private static DontDestroy instanceRef;

    void Awake() {
        if(instanceRef == null) {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        } else {
            DestroyImmediate(gameObject);
        }
    }
}
