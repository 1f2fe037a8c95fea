/*
 * Returns to the start_menu scene when any collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class load_start_menu : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        SceneManager.LoadScene("start_menu");
    }
}
