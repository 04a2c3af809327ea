/*
 * Keeps the character turning toward lookDirection on the yaw axis only while cycling animation
 * clips, each held for its matching timers entry in seconds; once firstFire is set the component
 * removes itself.
 */
using UnityEngine;

public class LeaderAddressing : MonoBehaviour
{
    public GameObject lookDirection;
    public AnimationClip[] Anims;
    int RandomIdleAnim;
    int index = 0;
    public int[] timers;

    // Use this for initialization
    void Start()
    {
        GetComponent<Animation>()[Anims[0].name].speed = 0.5f;
        NextAnimation();
    }

    // Update is called once per frame
    void Update()
    {
        if (FPSInputController.firstFire)
        {
            Destroy(this);
        }
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookDirection.transform.position - transform.position), Time.deltaTime * 6);
        // Drops pitch and roll so the body stays upright.
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }

    void NextAnimation()
    {
        // Wraps to the first clip after the last timer, so Anims needs at least as many clips as
        // timers.
        if (index == timers.Length)
        {
            index = 0;
        }
        GetComponent<Animation>().CrossFade(Anims[index].name, 0.7f, PlayMode.StopAll);

        Invoke("NextAnimation", timers[index]);
        index++;
    }
}
