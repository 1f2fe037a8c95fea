using UnityEngine;

/// <summary>
/// Turns the assigned cube from yellow to orange when anything enters this trigger. The colour
/// stays orange.
/// </summary>
public class make_orange : MonoBehaviour {

    public Material orange;
    public Material yellow;
    public GameObject orange_cube;

    void OnTriggerEnter(Collider other)
    {
        orange_cube.GetComponent<Renderer>().material = orange;
    }

 // Use this for initialization
    void Start () {
        orange_cube.GetComponent<Renderer>().material = yellow;
    }
	
	// Update is called once per frame
	void Update () {
	}
}
