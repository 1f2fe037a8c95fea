/*
 * Shows the stage-clear canvas once the static win flag is raised by set_win; its button goes back
 * to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class stage_clear : MonoBehaviour
{

    public static bool win;
    bool activated;
    public Canvas win_canvas;
    public Button white_image;

    // Use this for initialization
    void Start()
    {
        win = false;
        activated = true;
        win_canvas.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (win && activated)
        {
            win_canvas.enabled = true;
            activated = false;
        }
    }

    public void OnClickPress()
    {
        SceneManager.LoadScene(0);
        // The scene change finishes on the next frame, so the flag is cleared before the menu
        // loads.
        win = false;
    }
}
