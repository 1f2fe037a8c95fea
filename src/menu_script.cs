/*
 * Drives the start menu. Start hides the stage-select canvas, and the Start button shows or hides
 * it. Each stage button loads its scene and sets the static life count back to 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menu_script : MonoBehaviour {

    public Canvas stageSelectMenu;
    public Button StartButton;
    public Button QuitButton;
    public Button Stage1Button;

    // Use this for initialization
    void Start () {
        stageSelectMenu = stageSelectMenu.GetComponent<Canvas>();
        StartButton = StartButton.GetComponent<Button>();
        QuitButton = QuitButton.GetComponent<Button>();
        Stage1Button = Stage1Button.GetComponent<Button>();
        stageSelectMenu.enabled = false;
        // lives_left is static and carries over between scenes, so each visit to the menu starts a
        // new run with 3 lives.
        lives.lives_left = 3;
    }
    
    public void StartPress()
    {
        if (!stageSelectMenu.enabled)
        {
            stageSelectMenu.enabled = true;
        }
        else
        {
            stageSelectMenu.enabled = false;
        }
    }

    public void Stage1Press()
    {
        SceneManager.LoadScene(1);
        // LoadScene finishes only at the next frame, so this line still runs before the stage
        // starts.
        lives.lives_left = 3;
    }

    public void Stage2Press()
    {
        SceneManager.LoadScene("lvl_2_1");
        lives.lives_left = 3;
    }

    public void Stage3Press()
    {
        SceneManager.LoadScene("lvl_3_1");
        lives.lives_left = 3;
    }

    public void QuitPress()
    {
        Application.Quit();
    }
}
