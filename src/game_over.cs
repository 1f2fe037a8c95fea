/*
 * Shows the game-over canvas once the static gameOver flag is raised by lives; its button goes
 * back to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class game_over : MonoBehaviour {

    public static bool gameOver;
    bool activated;
    public Canvas game_over_canvas;
    public Button white_image;

    // Use this for initialization
    void Start () {
        gameOver = false;
        activated = true;
        game_over_canvas.enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
	    if (gameOver && activated)
        {
            game_over_canvas.enabled = true;
            // Clearing activated means the canvas is enabled only once per scene load.
            activated = false;
        }
	}

    public void OnClickPress()
    {
        SceneManager.LoadScene(0);        
    }
}
