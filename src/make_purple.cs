using UnityEngine;

/// <summary>
/// Recolours its own object purple on contact. The colour stays purple until the scene reloads.
/// </summary>
public class make_purple : MonoBehaviour {

    public Material purple;
    public Material yellow;
    private GameObject purple_cube;

    // Use this for initialization
    void Start () {
        purple_cube = gameObject;
        purple_cube.GetComponent<Renderer>().material = yellow;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        purple_cube.GetComponent<Renderer>().material = purple;
    }
}
