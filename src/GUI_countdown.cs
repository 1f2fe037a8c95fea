/*
 * Draws a countdown clock as M:SS from digit textures and charges a life when it runs out. Update
 * lowers three float counters by the frame time until the shared game-over or win flag is raised.
 * OnGUI turns each counter's range into one digit texture and wraps the seconds counters. When the
 * total drops below zero, OnGUI takes a life from the static lives count and reloads the current
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GUI_countdown : MonoBehaviour {

	/// <summary>
	/// Holds the whole remaining time in seconds, not in minutes. Example: 90 shows as 1:30.
	/// </summary>
	public float minutes= 90;
    /// <summary>
    /// Runs from 10 down to 0 and is put back to 10 in OnGUI; its band picks the ones digit.
    /// </summary>
    float seconds = 10;
    /// <summary>
    /// Seconds left within the current minute, 0 to 60, which picks the tens digit.
    /// </summary>
    float ten_seconds;
    /// <summary>
    /// Digit textures named by the digit they show; tex0 to tex9 are picked by counter range in
    /// OnGUI.
    /// </summary>
    public Texture2D tex1;
    public Texture2D tex2;
    public Texture2D tex3;
    public Texture2D tex4;
    public Texture2D tex5;
    public Texture2D tex6;
    public Texture2D tex7;
    public Texture2D tex8;
    public Texture2D tex9;
    public Texture2D tex0;
    public Texture2D texColon;

    // Use this for initialization
    void Start () {
        // Splits off the seconds past whole minutes. Example: 90 falls in the 60 to 120 band and
        // gives 30.
        if (minutes > 120)
        {
            ten_seconds = minutes - 120;
        }
        if (minutes < 120 && minutes > 60)
        {
            ten_seconds = minutes - 60;
        }
        if (minutes < 60)
        {
            ten_seconds = minutes;
        }
        // Seeds the one-second counter the same way. Example: 90 gives 10 and 95 gives 5.
        seconds = (ten_seconds + 9) % 10 + 1;
    }
	
	// Update is called once per frame
	void Update () {

        // Both flags are static and are reset to false by the Start of game_over and stage_clear.
        if (!game_over.gameOver && !stage_clear.win)
        {
            // All three counters fall at the same rate, so they stay in step. Each one wraps on
            // its own in OnGUI.
            seconds -= Time.deltaTime;
            ten_seconds -= Time.deltaTime;
            minutes -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Draws the colon, then the ones, tens and minutes digits at fixed offsets from the screen
    /// centre. Example: with a total of 89.5, seconds is 9.5 and ten_seconds is 29.5, so it draws
    /// 1:29.
    /// </summary>
    void OnGUI()
    {
        GUI.Box(new Rect(Screen.width / 2 - Screen.width * .035f, 5, 100, Screen.height / 10), texColon, GUIStyle.none);
        if (seconds < 10 && seconds > 9)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex9, GUIStyle.none);
        }
        if (seconds < 9 && seconds > 8)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex8, GUIStyle.none);
        }
        if (seconds < 8 && seconds > 7)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex7, GUIStyle.none);
        }
        if (seconds < 7 && seconds > 6)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex6, GUIStyle.none);
        }
        if (seconds < 6 && seconds > 5)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex5, GUIStyle.none);
        }
        if (seconds < 5 && seconds > 4)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex4, GUIStyle.none);
        }
        if (seconds < 4 && seconds > 3)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex3, GUIStyle.none);
        }
        if (seconds < 3 && seconds > 2)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex2, GUIStyle.none);
        }
        if (seconds < 2 && seconds > 1)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex1, GUIStyle.none);
        }
        if (seconds < 1 && seconds > 0)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .055f, 10, 100, Screen.height / 10), tex0, GUIStyle.none);
        }
        // Below zero the ones counter jumps back to 10, so the digit runs 9 to 0 again.
        if (seconds < 0)
        {
            seconds = 10;
        }

        if (ten_seconds < 60 && ten_seconds > 50)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .005f, 10, 100, Screen.height / 10), tex5, GUIStyle.none);
        }
        if (ten_seconds < 50 && ten_seconds > 40)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .005f, 10, 100, Screen.height / 10), tex4, GUIStyle.none);
        }
        if (ten_seconds < 40 && ten_seconds > 30)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .005f, 10, 100, Screen.height / 10), tex3, GUIStyle.none);
        }
        if (ten_seconds < 30 && ten_seconds > 20)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .005f, 10, 100, Screen.height / 10), tex2, GUIStyle.none);
        }
        if (ten_seconds < 20 && ten_seconds > 10)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .005f, 10, 100, Screen.height / 10), tex1, GUIStyle.none);
        }
        if (ten_seconds < 10 && ten_seconds > 0)
        {
            GUI.Box(new Rect(Screen.width / 2 + Screen.width * .005f, 10, 100, Screen.height / 10), tex0, GUIStyle.none);
        }
        // Wrapping to 60 makes the tens digit start again at 5 for the next minute.
        if (ten_seconds < 0)
        {
            ten_seconds = 60;
        }

        // The minutes digit comes from the whole total. Totals of 180 or more draw no digit.
        if (minutes < 180 && minutes > 120)
        {
            GUI.Box(new Rect(Screen.width / 2 - Screen.width * .08f, 10, 100, Screen.height / 10), tex2, GUIStyle.none);
        }
        if (minutes < 120 && minutes > 60)
        {
            GUI.Box(new Rect(Screen.width / 2 - Screen.width * .08f, 10, 100, Screen.height / 10), tex1, GUIStyle.none);
        }
        if (minutes < 60 && minutes > 0)
        {
            GUI.Box(new Rect(Screen.width / 2 - Screen.width * .08f, 10, 100, Screen.height / 10), tex0, GUIStyle.none);
        }
        // When time runs out, one life is lost and the same scene reloads, which restarts this
        // timer from its inspector value. Zero keeps the further OnGUI calls of this frame from
        // taking more lives.
        if (minutes < 0)
        {
            minutes = 0;
            // Once lives_left is zero or below, lives.OnGUI raises game_over.gameOver.
            lives.lives_left -= 1;
            // Application.loadedLevel is the build index of the scene now running.
            SceneManager.LoadScene(Application.loadedLevel);
        }
    }
}
