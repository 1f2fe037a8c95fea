/*
 * Plays the assigned audio source each time any collider enters this trigger.
 */
using UnityEngine;

public class play_beep : MonoBehaviour {

    public AudioSource beep;

    void OnTriggerEnter(Collider other)
    {
        beep.Play();
    }
}
