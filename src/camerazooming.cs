using UnityEngine;

public class camerazooming : MonoBehaviour {
	
	public GameObject cameraobj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Eases the field of view toward 15; at 60 fps, about 6.7% of the remaining gap each frame.
	Camera.main.fieldOfView = Mathf.Lerp (Camera.main.fieldOfView, 15, Time.deltaTime*4);
	
	
		// Pins the camera every frame, overriding any other movement.
		cameraobj.transform.position = new Vector3(-9.654351f,6.376695f,-562.3201f);
	
		cameraobj.transform.rotation = Quaternion.Euler(4.008592f,1.980795f,2.674586e-08f);

	}
}
