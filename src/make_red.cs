/*
 * Turns the linked cube red and takes a life on each trigger entry, then reloads the active scene
 * about 25 frames later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class make_red : MonoBehaviour {

    public Material red;
    public Material yellow;
    public GameObject red_cube;
    private float count;
    private bool countStart;
    
    void OnTriggerEnter(Collider other)
    {
        red_cube.GetComponent<Renderer>().material = red;
        countStart = true;
        // Every entry takes a life, so several entries within those frames take several lives.
        lives.lives_left -= 1;
    }

    // Use this for initialization
    void Start () {
        red_cube.GetComponent<Renderer>().material = yellow;
        countStart = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(countStart)
        {
            // Counts frames, not seconds.
            count++;
        }
        // Reloading is skipped after game over, so the game-over canvas stays on screen.
        if(count >= 25 && !game_over.gameOver)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        }
    }
}
