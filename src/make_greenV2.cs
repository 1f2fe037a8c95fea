using UnityEngine;

/// <summary>
/// Recolours its own object green on contact. The change is permanent until the scene reloads.
/// </summary>
public class make_greenV2 : MonoBehaviour {

    public Material green;
    public Material yellow;
    private GameObject green_cube;

    // Use this for initialization
    void Start () {
        green_cube = gameObject;
        green_cube.GetComponent<Renderer>().material = yellow;
    }

    void OnTriggerEnter(Collider other)
    {
        green_cube.GetComponent<Renderer>().material = green;
    }

    // Update is called once per frame
    void Update ()
    {
	}
}
