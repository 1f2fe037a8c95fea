/*
 * Any collider entering sets the shared win flag, which stops the countdown.
 */
using UnityEngine;

public class set_win : MonoBehaviour {

    void OnTriggerEnter()
    {
        stage_clear.win = true;
    }
}
