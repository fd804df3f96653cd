/*
 * Moves a vehicle along its local back axis at a speed scheduled by elapsed time, holds it at a
 * fixed world x, and shows one of five object sets at a time as it enters tagged triggers. A
 * "finish" trigger sets lessenspeed; Update then slows the vehicle and queues gamestatus, which
 * judges the mission from gameplay.enemycount.
 */
using UnityEngine;


[System.Serializable]
public class mainjeepmovement : MonoBehaviour {
    
    public   Transform  COG;
    
    private float speed = 10.0f;
    
   
    public GameObject muzzelFlash;
    public GameObject muzzelFlashPosition;
    public GameObject muzzleEffect;
    
    private Rect fireRect;
    
    private RaycastHit hit;
    private Ray ray;
    

	public void Start(){
		
		myTimer = 0;
		
		// A 100 by 100 pixel rectangle against the right edge of the screen.
		fireRect = new Rect(Screen.width - 100, 100, 100, 100);
		
		
		// Only set1 keeps its scene state; the other sets start hidden.
		set2.SetActive(false);
        set3.SetActive(false);
        set4.SetActive(false);
        set5.SetActive(false);
        
	}
    
	
    public GameObject set1;
    public  GameObject set2;
    public GameObject set3;
    public GameObject set4;
    public GameObject set5;
    
    
	// Update is called once per frame
	public void Update () {
		
		    myTimer += Time.deltaTime;
		    
		     // Bounds are strict, so on a frame where myTimer equals 20, 40, 80 and so on no
		     // branch matches and speed keeps its previous value; e.g. 25 s gives 6, 260 s gives
		     // 14.
		     if(myTimer > 0 && myTimer < 20)
		    {
		    	speed = 4;
		    } 
		    
		    else if(myTimer > 20 && myTimer < 40)
		    {
		    	speed = 6;
		    }
		    
		    
		    else if(myTimer > 40 && myTimer < 80)
		    {
		    	speed = 8;
		    }
		    
		    else if(myTimer > 80 && myTimer < 120)
		    {
		    	speed = 10;
		    }
		    
		    else if(myTimer > 120 && myTimer < 150)
		    {
		    	speed = 13;
		    }
		    
		    
		    else if(myTimer > 150 && myTimer < 200)
		    {
		    	speed = 15;
		    }
		    
		    
		     else if(myTimer > 200 && myTimer < 250)
		    {
		    	print("speed 200");
		    	speed = 16;
		    }
		    
		    else if(myTimer > 250 && myTimer < 265)
		    {
		    	print("speed 200");
		    	speed = 14;
		    }
		    
		    else if(myTimer > 265 && myTimer < 270)
		    {
		    	print("speed 200");
		    	speed = 12;
		    }
		    else if(myTimer > 270 && myTimer < 280)
		    {
		    	print("speed 200");
		    	speed = 10;
		    }
		    else if(myTimer > 280)
		    {
		    	
		    	speed = 8;
		    }
		    
		    
		    // After the finish, speed 7 overrides the schedule, and gamestatus is queued while
		    // none is pending, so it runs once, 15 s after the finish.
		    if(lessenspeed == true)
		    {
		    	speed = 7;
		    	if(!IsInvoking("gamestatus")) Invoke("gamestatus", 15);
		    	
		    }

		// Scaled by deltaTime, speed is units per second: at 10 and a 0.02 s frame the step is 0.2
		// units.
		transform.Translate(Vector3.back * speed * Time.deltaTime);
		
		// Overwrites world x after the move, discarding any sideways drift from the translation.
		transform.position = new Vector3(-9.035055f, transform.position.y, transform.position.z);
		


	}
	
	public void gamestatus()
	{
		
		
		// Strictly more than 150 is needed; exactly 150 enemies counts as failure.
		if(gameplay.enemycount > 150)
		gameUI1.missioncomplete = true;
		
		else
		gameUI1.missionfail = true;
		
				
		
	}
    
    
    
       
        public void OnTriggerEnter(Collider other) {
    
    	// Each enemyactive tag shows its own set and hides the rest, so the visible set follows
    	// the last trigger entered; only enemyactive2 also raises gameUI1.message1.
    	if(other.gameObject.tag == "enemyactive2")
    	{
    		gameUI1.message1 =true;  
    		set1.SetActive(false);
        	set2.SetActive(true);
        	set3.SetActive(false);
        	set4.SetActive(false);
        	set5.SetActive(false);
    	}
    	
    	if(other.gameObject.tag == "enemyactive3")
    	{
    		 set1.SetActive(false);
        	set2.SetActive(false);
        	set3.SetActive(true);
        	set4.SetActive(false);
        	set5.SetActive(false);
    	}
    	
    	if(other.gameObject.tag == "enemyactive4")
    	{
    		set1.SetActive(false);
        	set2.SetActive(false);
        	set3.SetActive(false);
        	set4.SetActive(true);
        	set5.SetActive(false);
    	}
    	
    	if(other.gameObject.tag == "enemyactive5")
    	{
    		set1.SetActive(false);
        	set2.SetActive(false);
        	set3.SetActive(false);
        	set4.SetActive(false);
        	set5.SetActive(true);
    	}
        
    	
    	 // Only raises the flag; the slowdown and the delayed gamestatus call happen in Update.
    	 if(other.gameObject.tag == "finish")
    	{
    		
    		lessenspeed = true;
    		
    	}
    	
        }
        
    /// <summary>
    /// Seconds since Start, summed from Time.deltaTime each frame.
    /// </summary>
    public float myTimer;
    private string textTime;
    
    private int minutes = 0;
    private int seconds = 0;
    private int fraction = 0;
    
    public bool lessenspeed = false;
    
    
}
