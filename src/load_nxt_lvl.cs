/*
 * Loads the next scene in build order when any collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class load_nxt_lvl : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        SceneManager.LoadScene(Application.loadedLevel + 1);
    }
}
