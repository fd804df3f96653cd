using UnityEngine;

public class cameramovement : MonoBehaviour {
	
	public GameObject jeep;
	public float horizontalSpeed=2.0f;
	public float verticalSpeed=2.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Moves back 10 units per second.
	transform.Translate(Vector3.back * Time.deltaTime*10);
	
	}
	
	void OnTriggerEnter(Collider collision) {

    	if (collision.gameObject.tag == "stop") {

     		 // A "stop" trigger turns this script off on the vehicle found by name.
     		 GameObject.Find("landrover_01_vehdemo").GetComponent<cameramovement>().enabled=false;
	
   		}

	}
}
