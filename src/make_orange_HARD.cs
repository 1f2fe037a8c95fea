/*
 * Turns this object's cube orange when a collider enters and back to yellow a set time after it
 * leaves. OnTriggerExit starts the timer, Update runs it, and the reset puts the timer and both
 * flags back to their starting values.
 */
using UnityEngine;

public class make_orange_HARD : MonoBehaviour
{

    public Material orange;
    public Material yellow;
    private GameObject orange_cube;
    private float delay;
    /// <summary>
    /// Seconds of delay before the cube turns yellow again; delay is refilled from it.
    /// </summary>
    public float count = 8.0f;
    private bool start_count;
    private bool cube_is_orange;

    // Use this for initialization
    void Start () {
        delay = count;
        cube_is_orange = false;
        start_count = false;
        orange_cube = gameObject;
        orange_cube.GetComponent<Renderer>().material = yellow;
    }

    void OnTriggerEnter(Collider other)
    {
        orange_cube.GetComponent<Renderer>().material = orange;
        cube_is_orange = true;
    }

    void OnTriggerExit(Collider other)
    {
        // Re-entering does not clear this flag, so a timer already running keeps going.
        start_count = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(start_count)
        {
            delay -= Time.deltaTime;
        }

        // Example: with count at 8, the cube turns yellow about 8 seconds after the collider
        // leaves.
        if(delay <= 0 && cube_is_orange)
        {
            orange_cube.GetComponent<Renderer>().material = yellow;
            start_count = false;
            cube_is_orange = false;
            delay = count;
        }      
    }
}
