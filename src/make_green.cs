using UnityEngine;

/// <summary>
/// Turns the assigned cube from yellow to green when anything enters this trigger. The colour stays
/// green.
/// </summary>
public class make_green : MonoBehaviour {

    public Material green;
    public Material yellow;
    public GameObject green_cube;

    void OnTriggerEnter(Collider other)
    {
        green_cube.GetComponent<Renderer>().material = green;
    }

 // Use this for initialization
    void Start () {
        green_cube.GetComponent<Renderer>().material = yellow;
    }
	
	// Update is called once per frame
	void Update () {
	}
}
