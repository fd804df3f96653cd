/*
 * Drives one enemy that chases the player, climbs toward a stair point and then shoots from a
 * fixed spot. Update first moves the model toward the player while it is beyond attackDist and not
 * yet climbing. It then checks the distance to stairPoint: beyond stairDist it calls
 * EnemyClimOnTower, and within it the enemy snaps to a fixed position and calls Attack. Attack
 * starts Anim on a 0.5 s repeat, and each Anim call flashes the muzzle and raycasts at the object
 * named maingameplayer to take health from it.
 */
using UnityEngine;

public class Towerenmies : MonoBehaviour {
	
	public Transform player; // Reference to the player's position.
	public Transform target ;
	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
	
	public AnimationClip moveAnim;  
	public AnimationClip attackAnim;  
	public AnimationClip dieAnim;  
	public AnimationClip idleAnim;  
	public AnimationClip climbAnim;
	
	
	public AudioClip enemyFootStep;
	public AudioClip enemyAttack1;
	public AudioClip enemyAttack2;
	
	/// <summary>
	/// Keeps the Inspector value of localSpeed, copied in Start before arrival at the stair point
	/// sets localSpeed to zero.
	/// </summary>
	private float tempspeed;
	public float localSpeed = 9;
	
	private bool isEnemyHit;
	private bool isEnemyRun;
	public static bool isEnemyHitPlayer;
	private bool isAttackAnimationStart;
	private bool moveStair;
	
	private float damage=.5f;
	
	public float attackDist =5;
	public float midDist =27;
	public static float currentHealth;
	public static bool startEnemyPlayerAttack;
	
	public Transform stairPoint;
	public float stairDist = 5;
	private float ydec ;

	void Start (){
		
		tempspeed = localSpeed;
		
		// Move loops while the rest play once; in the legacy Animation component a higher layer
		// wins, so idle (15) overrides attack and climb (10), which override move (9).
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		model.animation[idleAnim.name].layer = 15;
		model.animation[moveAnim.name].layer = 9;
		model.animation[attackAnim.name].layer = 10;
		model.animation[climbAnim.name].layer = 10;
		
		
	}
	
	void Update () {
		
	
	if(Vector3.Distance(model.position,player.position)>attackDist&&!moveStair){
	
	// While any of these death clips plays, the enemy stops its attack clip and neither turns nor
	// moves.
	if(model.animation.IsPlaying("Daying_on_back")||model.animation.IsPlaying("Daying_on_belt")||model.animation.IsPlaying("MG_Die_on_back")||model.animation.IsPlaying("MG_Die_on_belt")||model.animation.IsPlaying("Daying_squat")||model.animation.IsPlaying("Daying_lying")||model.animation.IsPlaying("MG_Die_belly")||model.animation.IsPlaying("MG_Die_squat")){
		
		
		
		
		model.animation.Stop(attackAnim.name);
		print("attack");
		
		
		
	}else{
	   isEnemyHitPlayer = false;
	   // Eases toward facing the player at a rate of 9 × deltaTime per frame, e.g. about 15% of
	   // the remaining angle at 60 fps.
	   model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
	   
	   model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
        
       // Local forward scaled by localSpeed, so with the default 9 and a 60 fps frame the body
       // moves 0.15 units along its facing.
       Vector3 direction = model.TransformDirection(0, 0, localSpeed);
       
       rigidbody.MovePosition(rigidbody.position + direction * Time.deltaTime);
	    
		
	   model.animation.Play(moveAnim.name);
	
	  }
	   // isEnemyRun is never cleared here, so the footstep sound is scheduled once, 0.1 s after
	   // the first frame outside attackDist.
	   if(!isEnemyRun){
	   
		isEnemyRun=true;
	    Invoke ("EnemyRun", 0.1f);
	    
	    
	   
	   }
	 
	 }
	 
	 
	 //move enemie 
	   if(Vector3.Distance(model.position,stairPoint.position)>stairDist){
	   
	    // Runs every frame while the enemy is farther than stairDist from stairPoint; it sets
	    // moveStair, which nothing here clears, so from its first call the chase branch above is
	    // skipped.
	    EnemyClimOnTower();
	    
	   }else if(Vector3.Distance(model.position,stairPoint.position)<=stairDist){
	   
	     // Arrival at the stair point snaps the model to a fixed world position, the same one
	     // OnTriggerEnter uses.
	     model.position = new Vector3 (-33.20292f, 19.27085f, -422.7543f);

	     Attack();
	     localSpeed=0;

	     Attack();
	     // Freezes all rotation and the X and Z position, leaving only Y free while the enemy
	     // fires.
	     rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX;

	   }else{
	    localSpeed = tempspeed;
	   }
	
	}
	
	void OnTriggerEnter(Collider collision) {

    	if (collision.gameObject.tag == "position") {

     		 model.position = new Vector3 (-33.20292f, 19.27085f, -422.7543f);
	
   		}

	}
	
	public void EnemyClimOnTower(){
	
	 moveStair = true;
	
	 model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation(stairPoint.position- model.position), Time.deltaTime * 9);
	   
	 model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
        
      // The model's local up times 1.2, so the climb rises 1.2 units per second whatever the frame
      // rate.
      Vector3 direction = model.TransformDirection(0, 1.2f, 0);
       
       rigidbody.constraints = RigidbodyConstraints.FreezeAll;
       
       
       rigidbody.MovePosition(rigidbody.position + direction * Time.deltaTime);
       
       
     model.animation.Stop(moveAnim.name);
	 // StopAll stops every other clip, so only the climb animation plays.
	 model.animation.Play(climbAnim.name,PlayMode.StopAll);
	
	}

	public void idle (){	
		
		
			
			model.animation.Stop(moveAnim.name);		
			model.animation.Play(idleAnim.name);
			
			
			
	}
	
	void Attack(){
	
	  target=GameObject.Find("maingameplayer").transform;
	
		
			Vector3 direction = target.position - transform.position;
            // Doubling the direction leaves the rotation unchanged; zeroing x and z of the
            // quaternion keeps only its y and w parts, which are applied to the whole object
            // below.
            Quaternion rotation = Quaternion.LookRotation(direction*2);
            rotation.x = 0;
            rotation.z = 0;
            transform.rotation = rotation;
            
            // Plays the attack clip at 70% speed, so it runs longer than its authored length.
            model.animation[attackAnim.name].speed = 0.7f;
			
	
	 // Fires only while the target is between 10 and 35 units from stairPoint; otherwise it idles,
	 // clears the flag and stops the repeating Anim.
	 if(Vector3.Distance(stairPoint.position,target.position)<35 && Vector3.Distance(stairPoint.position,target.position)>10){
	
	    model.animation.Play(attackAnim.name,PlayMode.StopAll);
	
	 if(model.animation.IsPlaying(attackAnim.name)&& !isAttackAnimationStart){
        
        // The flag lets Anim start repeating every 0.5 s only once while the target stays in the band.
        InvokeRepeating("Anim",0,.5f);
        isAttackAnimationStart=true;
        
      }
    
    }else{
      model.animation.Play(idleAnim.name,PlayMode.StopAll);
	 isAttackAnimationStart=false;
	 CancelInvoke("Anim");
    
    
      
      }
        
      
}
	
	public void EnemyHitPlayer(){
	
	// Integer Random.Range excludes the maximum, so temp is 0 or 1, choosing either attack sound
	// with equal odds.
	int temp = Random.Range (0, 2);
	
	if(temp == 0){
	 
	 audio.PlayOneShot (enemyAttack1, 2);
	
	}else{
	 
	  audio.PlayOneShot (enemyAttack2, 2);
	
	}
	}
	
	public void EnemyRun(){
	
	  audio.PlayOneShot (enemyFootStep, 5);
	
	}
	
	
	void Anim(){
		
		// Checked at each 0.5 s tick, so no shot fires once another clip has replaced the attack
		// clip.
		if(model.animation.IsPlaying(attackAnim.name)){

			var flash = Object.Instantiate(muzzelFlash,muzzelFlashPosition.transform.position,muzzelFlashPosition.transform.rotation);
			
			// The flash copy is destroyed after 0.07 s, so each shot shows only a brief flash.
			Object.Destroy(flash,.07f);
			
			Vector3 fwd = GameObject.Find("maingameplayer").transform.position - transform.position;
			
			RaycastHit shootHit;
			
			// The ray starts 0.5 units above the enemy's origin and aims at the player object;
			// only a first hit on a collider tagged player counts, so anything in between blocks
			// the shot.
			if(Physics.Raycast(transform.position+new Vector3(0,0.5f,0),fwd,out shootHit) && shootHit.collider.tag=="player"){
            
             // At 0.8 per hit and one tick every 0.5 s, a player in the band loses up to 1.6
             // health per second.
             gameUI1.playerHealth-=0.8f;
		    
            Vector3 incoming =shootHit.point-transform.position;
            Vector3 rayReturnVec =Vector3.Reflect(incoming, shootHit.normal);
            
            // The shot and its reflection appear only as debug lines in the Scene view.
            Debug.DrawLine(transform.position,shootHit.point,Color.red);
            Debug.DrawRay(shootHit.point,rayReturnVec,Color.green);
            
			}
			
		}
		
	}
}
