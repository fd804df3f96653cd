/*
 * Blinks three red light objects: Update counts frames and toggles liteson, and OnGUI applies it
 * to the objects.
 */
using UnityEngine;

[System.Serializable]
public class policevanlites : MonoBehaviour {

	public int counter = 0;
	public GameObject redlites1;
	
	public GameObject redlites2;
	
	public GameObject redlites3;
	
	public bool liteson = false;
	
	public void Start () {
		liteson = false;
			counter = 0;
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		counter = counter + 1 ;
		
		if(counter > 0 && counter< 30)
		liteson = true;
		
		// Counts 1 to 29 turn the lights on; at 31 they go off and counter restarts at 1, so the
		// next frame turns them back on.
		if(counter > 30 && counter < 45)
		{
		liteson = false;
		counter =1;
		
		
		print(counter);
		}
		
	}
	
	 public void OnGUI ()
	{
		if(liteson)
		{
		
		redlites1.SetActive(true);
		redlites2.SetActive(true);
		redlites3.SetActive(true);
		
		}
		
		else
		{
		
		redlites1.SetActive(false);
		redlites2.SetActive(false);
		redlites3.SetActive(false);
		}
		
	}
	
}
