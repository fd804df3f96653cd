using UnityEngine;

public class button_press : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 
        // Moves 0.2 local units per frame, so it runs faster at higher frame rates.
        if (Input.GetKey("up"))
            transform.Translate(0, 0, .2f);
        if (Input.GetKey("down"))
            transform.Translate(0, 0, -.2f);
        if (Input.GetKey("right"))
            transform.Translate(.2f, 0, 0);
        if (Input.GetKey("left"))
            transform.Translate(-.2f, 0, 0);
	
	}
}
