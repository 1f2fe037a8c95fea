using UnityEngine;

/// <summary>
/// Recolours its own object orange on contact. The change is permanent until the scene reloads.
/// </summary>
public class make_orangeV2 : MonoBehaviour {

    public Material orange;
    public Material yellow;
    private GameObject orange_cube;

    // Use this for initialization
    void Start () {
        orange_cube = gameObject;
        orange_cube.GetComponent<Renderer>().material = yellow;
    }

    void OnTriggerEnter(Collider other)
    {
        orange_cube.GetComponent<Renderer>().material = orange;
    }

    // Update is called once per frame
    void Update ()
    {
	}
}
