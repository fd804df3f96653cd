using UnityEngine;

public class Translate : MonoBehaviour {

public float speed ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	 
	   
	    // Speed is per frame, not per second.
	    transform.Translate(0, speed, 0);
	
	}
}
