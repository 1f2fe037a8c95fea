using UnityEngine;

/// <summary>
/// Draws the lives icon and raises game over when it reaches zero.
/// </summary>
public class lives : MonoBehaviour {

    public GameObject living_cube;
    /// <summary>
    /// Static, so the count survives scene reloads. Only menu_script resets it to 3.
    /// </summary>
    public static int lives_left = 3;
    public Texture2D lives_number3;
    public Texture2D lives_number2;
    public Texture2D lives_number1;

    void Awake()
    {
        // Keeps the assigned object alive across scene loads.
        DontDestroyOnLoad(living_cube);
    }

    // Use this for initialization
    void Start () {
        print("Lives left:" + lives_left);
    }
	
	void OnGUI()
    {
        if (lives_left == 3)
        {
            GUI.Box(new Rect(20, Screen.height - 50, 100, 100), lives_number3, GUIStyle.none);
        }
        if (lives_left == 2)
        {
            GUI.Box(new Rect(20, Screen.height - 50, 100, 100), lives_number2, GUIStyle.none);
        }
        if (lives_left == 1)
        {
            GUI.Box(new Rect(20, Screen.height - 50, 100, 100), lives_number1, GUIStyle.none);
        }
        // Zero or below raises game over and draws no icon, as a life can go twice in one frame.
        if (lives_left <= 0)
        {
            print("Game Over");
            game_over.gameOver = true;
        }
    }
}
