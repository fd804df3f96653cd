/*
 * Runs an opening cutscene on two countdowns: myTimer picks which camera object is active, and
 * myTimer1 steps the player through three idle clips while an object named Camera1 can be found.
 * Once only Camera2 is found, it enables playerAIStart on ActionHero.
 */
using UnityEngine;

public class cutscene : MonoBehaviour {
	
	public Transform mainplayer;
	public GameObject camera1;
	public GameObject camera2;
	public static float myTimer=10;
	public static float myTimer1=10;
	string textTime;
	int minutes;
	int seconds;
	int fraction;
	public AnimationClip playeridle1;  
	public AnimationClip playeridle2;  
	public AnimationClip playeridle3;  
	
	// Use this for initialization
	void Start () {
	
	
		minutes = 0;
		seconds = 0;
		fraction = 0;
	
	    // The timers are static, so Start resets them to 10 each time this component starts.
	    myTimer=10;
	    myTimer1=10;
	    camera1.SetActive(true);
	    camera2.SetActive(false);
	    mainplayer.animation[playeridle1.name].layer = 23;
	    mainplayer.animation[playeridle2.name].layer = 23;
	    mainplayer.animation[playeridle3.name].layer = 23;
	    
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	  myTimer-= Time.deltaTime;
	  // Between 10 and 5 nothing changes here; Camera2 takes over once myTimer drops below 1,
	  // about 9 s after start.
	  if(myTimer<5 && myTimer>1){
	      
	      camera1.SetActive(true);
	      camera2.SetActive(false);
	  }
	  else if(myTimer<1){
	        camera1.SetActive(false);
	        camera2.SetActive(true);
	   }
	   
	   
	   
	  // GameObject.Find returns only active objects, so this branch follows whichever camera is
	  // switched on.
	  if(GameObject.Find("Camera1")){
	      
	      myTimer1-=Time.deltaTime;
	      
	      if(myTimer1<10 && myTimer1>8){
	      
	           mainplayer.animation.CrossFade(playeridle1.name,.5f,PlayMode.StopAll );
	      }else if(myTimer1<8 && myTimer1>4){
	      
	  	     mainplayer.animation.CrossFade(playeridle2.name,.5f,PlayMode.StopAll );
	      }else if(myTimer1<4 && myTimer1>0){
	      
	      	    mainplayer.animation.CrossFade(playeridle3.name,.5f,PlayMode.StopAll );
	      }
	  	      
		}else if(GameObject.Find("Camera2")){
		
		    GameObject.Find("ActionHero").GetComponent<playerAIStart>().enabled=true;
		
		}
	    
	}
}
