using UnityEngine;
using UnityEngine.SceneManagement;

public class ESC_quit : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Frame-based waits elsewhere, such as make_red's 25 frames, assume this 60 fps target.
        Application.targetFrameRate = 60;
    }
	
	// Update is called once per frame
	void Update () {

        // I WANT TO QUIT!
        if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey is true every frame the key is held, so this reloads the menu each frame
            // until release.
            SceneManager.LoadScene("start_menu");
        }
    }
}
