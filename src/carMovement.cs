using UnityEngine;

public class carMovement : MonoBehaviour {

public float currentSpeed;

public static float gap;

public float maxSpeed = 30 ;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 
	    float x =0 ;
		float y = 10 ;
		float z = transform.position.z ;
		
		// Speed grows by 0.2 per second; after 10 s it reaches 2 units per second.
		currentSpeed+=0.2f*Time.deltaTime;
	
	    // x is always 0, so maxSpeed has no effect here.
	    transform.Translate(x* Time.deltaTime*currentSpeed/maxSpeed,0,currentSpeed*Time.deltaTime);
		
	}
}
