/*
 * Runs a four-page help panel that opens over the main menu. OnInstrPress opens it on page 1, and
 * Next and Back then swap which image and text pair is visible. Page holds the current page, 1 to
 * 4, or 0 while the panel is closed. The wait counter is set to 30 by every page change and counts
 * down once per frame in Update. The page blocks are checked one after another in the same call,
 * so wait is what keeps a single press from running through several pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class instructions_script : MonoBehaviour {

    public Canvas instructions;
    public Canvas MainMenu;
    public Button clickInstructions;
    public Button Next;
    public Button Back;
    public Button Close;
    public Text nextText;
    public Text backText;

    public Image img1;
    public Text text1;

    public Image img2;
    public Text text2;

    public Image img3;
    public Text text3;

    public Image img4;
    public Text text4;

    /// <summary>
    /// Stays 0 while the panel is closed, so Next and Back change nothing.
    /// </summary>
    int Page;
    /// <summary>
    /// Frame cooldown; a page change is allowed only at 0 or below.
    /// </summary>
    int wait;

    // Use this for initialization
    void Start ()
    {
        Page = 0;
        wait = 0;
        instructions.enabled = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    // Counting stops at -1, so the value never keeps falling.
	    if (wait >= 0)
        {
            wait--;
        }
	}

    public void OnInstrPress()
    {
        instructions.enabled = true;
        MainMenu.enabled = false;
        Page = 1;

        // Opens on page 1 again, whichever page the help was closed on.
        img1.enabled = true;
        text1.enabled = true;

        img2.enabled = false;
        text2.enabled = false;

        img3.enabled = false;
        text3.enabled = false;

        img4.enabled = false;
        text4.enabled = false;

        Next.enabled = true;
        nextText.enabled = true;
        Back.enabled = false;
        backText.enabled = false;
    }

    public void OnClosePress()
    {
        instructions.enabled = false;
        MainMenu.enabled = true;
        Page = 0;
    }

    public void OnNextPress()
    {
        // Setting wait to 30 makes the next block's wait test fail. Without it, one press would go
        // from page 1 straight to page 4.
        if(Page == 1 && wait <= 0)
        {
            wait = 30;
            img1.enabled = false;
            text1.enabled = false;

            img2.enabled = true;
            text2.enabled = true;

            img3.enabled = false;
            text3.enabled = false;

            img4.enabled = false;
            text4.enabled = false;

            Back.enabled = true;
            backText.enabled = true;

            Page = 2;
        }
        if (Page == 2 && wait <= 0)
        {
            wait = 30;
            img1.enabled = false;
            text1.enabled = false;

            img2.enabled = false;
            text2.enabled = false;

            img3.enabled = true;
            text3.enabled = true;

            img4.enabled = false;
            text4.enabled = false;

            Page = 3;
        }
        // The last page turns off the Next button, as there is no page 5.
        if (Page == 3 && wait <= 0)
        {
            wait = 30;
            img1.enabled = false;
            text1.enabled = false;

            img2.enabled = false;
            text2.enabled = false;

            img3.enabled = false;
            text3.enabled = false;

            img4.enabled = true;
            text4.enabled = true;

            Page = 4;

            nextText.enabled = false;
            Next.enabled = false;
        }
    }

    public void OnBackPress()
    {
        // The blocks are checked from page 4 down, and wait again keeps one press to a single
        // step.
        if (Page == 4 && wait <= 0)
        {
            wait = 30;
            img1.enabled = false;
            text1.enabled = false;

            img2.enabled = false;
            text2.enabled = false;

            img3.enabled = true;
            text3.enabled = true;

            img4.enabled = false;
            text4.enabled = false;

            Next.enabled = true;
            nextText.enabled = true;

            Page = 3;
        }
        if (Page == 3 && wait <= 0)
        {
            wait = 30;
            img1.enabled = false;
            text1.enabled = false;

            img2.enabled = true;
            text2.enabled = true;

            img3.enabled = false;
            text3.enabled = false;

            Page = 2;
        }
        if (Page == 2 && wait <= 0)
        {
            wait = 30;
            img1.enabled = true;
            text1.enabled = true;

            img2.enabled = false;
            text2.enabled = false;

            img3.enabled = false;
            text3.enabled = false;

            // The Back button is turned off on page 1, as there is no page 0 to go to.
            Page = 1;
            Back.enabled = false;
            backText.enabled = false;
        }
    }
}
