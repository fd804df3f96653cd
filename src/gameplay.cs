/*
 * Handles the player's shot: a touch inside a top-right rectangle, or Left Control in the Windows
 * editor, casts a ray from the muzzle, and the tag of whatever it hits decides the reaction.
 * Enemies get a death animation and a delayed destroy, props get particle effects, explosive tags
 * kill every named enemy under a shared tag, and a health pickup refills gameUI1's health. Update
 * only sets rectone to false for a touch. OnGUI then resets that flag and fires, so touch shots
 * happen only while gameUI1 reports no pause or end state. Kills reach the static enemycount
 * through delayed Invoke calls, and Start must run first to build the touch rectangle and set the
 * animation layers.
 */
using UnityEngine;
#pragma warning disable 0414

using System.Linq;
[System.Serializable]
public class gameplay : MonoBehaviour {

  public Transform myplayer;
  public Transform enemy;
  public Transform enemy2;
  public Transform enemy3;
  public AnimationClip playerattckanim;
  public static bool attack;
  public GUISkin guiSkin;
  public Texture attckbutton;
  public GameObject cube;
  /// <summary>
  /// Reused by every shot; playerattack overwrites the ray's origin and direction each time, and
  /// the raycast refills hit.
  /// </summary>
  public RaycastHit hit;
  public Ray ray;
  public GameObject muzzelFlash;
  public GameObject muzzelFlashPosition;
  public GameObject LauncherRegdoll;
  public GameObject fireeffctparticle;
  public GameObject metal;
  public GameObject blood;
  public GameObject drumexplosion;
  public AnimationClip enemydeathanim;
  public AnimationClip gunenemydeath;
  public AnimationClip gunenemydeath2;
  public AnimationClip gunenemydeath3;
  public AudioClip playershotsound;
  public AudioClip metalsound;
  public AudioClip explosionsound;
  public AudioClip enemyhitsound;
  public bool button1attck1;
  /// <summary>
  /// enemyArray2 and enemyArray3 hold only the result of the latest tag search made by an explosive
  /// hit.
  /// </summary>
  GameObject[] enemyArray2;
  GameObject[] enemyArray3;

  public Texture rangerstex;
  Rect rectattck1;
  /// <summary>
  /// True means no touch shot is pending: Update sets it false when a touch lands in rectattck1,
  /// and OnGUI sets it back to true as it fires.
  /// </summary>
  public bool rectone = true;
  /// <summary>
  /// Static and reset to 0 in Start; enemycountin adds 1 and explosionenemycount adds 6.
  /// </summary>
  public static int enemycount;
  public void  Start ()
  
  {
		rectone = true;
		// Width and height both use Screen.width, so the area is square; at 1280x720 it starts at
		// (1043.2, 43.2) and is 179.2 pixels on a side.
		rectattck1 = new Rect (Screen.width * 0.815f, Screen.height * 0.06f, Screen.width * 0.14f, Screen.width * 0.14f);
		// Legacy Animation gives higher layers priority, so each death clip gets its own layer
		// above the attack clip's layer 7.
		myplayer.animation[playerattckanim.name].layer = 7;
		enemy.animation[enemydeathanim.name].layer = 15;
		enemy2.animation[gunenemydeath.name].layer = 18;
		enemy2.animation[gunenemydeath2.name].layer = 19;
		// A speed of 0.2 makes this clip play five times slower than normal.
		enemy2.animation[gunenemydeath2.name].speed = 0.2f;
		enemy3.animation[gunenemydeath3.name].layer = 20;
		enemycount = 0;
	}
  public void Update ()
  {
		// Any one touch inside the rectangle is enough to queue a shot for the next OnGUI pass.
		for (int i = 0; i < Input.touchCount; i++) {
			if (rectattck1.Contains (Input.GetTouch (i).position) && Input.touchCount > 0)
				rectone = false;
		}
		// An editor-only shortcut: holding Left Control fires every frame and skips the state
		// checks that OnGUI makes.
		if (Application.platform == RuntimePlatform.WindowsEditor && Input.GetKey (KeyCode.LeftControl))
			playerattack ();
	}


  /// <summary>
  /// Clears the flag that OnGUI sets to true when a touch shot fires.
  /// </summary>
  public void attck1boolfalse ()
 {
		button1attck1 = false;
 }

  public void playerattack ()
  {
		audio.PlayOneShot (playershotsound, 2);
		myplayer.animation.Play (playerattckanim.name, PlayMode.StopAll);
		ray.origin = muzzelFlashPosition.transform.position;
		ray.direction = muzzelFlashPosition.transform.forward;
	
		// The ray reaches 500 units; on a miss nothing is hit, but the muzzle flash below still
		// spawns.
		if (Physics.Raycast (ray, out hit, 500)) {
			Debug.DrawLine (cube.transform.position, hit.point, Color.blue);
		
		
			// A collider has one tag, so at most one of these tag branches runs per shot.
			if (hit.collider.tag == "Enemy1") {
				hit.collider.gameObject.animation.Play (enemydeathanim.name, PlayMode.StopAll);
				Instantiate (blood, hit.point, transform.rotation);
				audio.PlayOneShot (enemyhitsound, 2);
				// The 1.1 s delay lets the death clip play before the object goes; the counter
				// rises 1.5 s after the hit, once the enemy is gone.
				Destroy (hit.collider.gameObject, 1.1f);
				Invoke ("enemycountin", 1.5f);
			}
			if (hit.collider.tag == "TowerEnemy") {
				// The ragdoll takes the tower enemy's place at once and is removed after 15 s.
				var ragdoll = Instantiate (LauncherRegdoll, hit.point, hit.transform.rotation);
				Instantiate (blood, hit.point, transform.rotation);
				audio.PlayOneShot (enemyhitsound, 2);
				Destroy (hit.collider.gameObject, 0);
				Destroy (ragdoll, 15);
				Invoke ("enemycountin", 1.5f);
			}
			if (hit.collider.tag == "GunEnemy") {
				hit.collider.gameObject.animation.Play (gunenemydeath.name, PlayMode.StopAll);
				Instantiate (blood, hit.point, transform.rotation);
				audio.PlayOneShot (enemyhitsound, 2);
				Destroy (hit.collider.gameObject, 1.12f);
				Invoke ("enemycountin", 1.5f);
			}
			if (hit.collider.tag == "GunEnemy1") {
				// This clip was slowed to 0.2 speed in Start, yet the enemy is destroyed 0.5 s
				// after the hit.
				hit.collider.gameObject.animation.Play (gunenemydeath2.name, PlayMode.StopAll);
				Instantiate (blood, hit.point, transform.rotation);
				audio.PlayOneShot (enemyhitsound, 2);
				Destroy (hit.collider.gameObject, 0.5f);
				Invoke ("enemycountin", 1.5f);
			}
			if (hit.collider.tag == "firethru") {
				hit.collider.gameObject.animation.Play (gunenemydeath3.name, PlayMode.StopAll);
				Instantiate (blood, hit.point, transform.rotation);
				audio.PlayOneShot (enemyhitsound, 2);
				Destroy (hit.collider.gameObject, 1.12f);
				Invoke ("enemycountin", 1.5f);
			}
			if (hit.collider.tag == "tree") {
				var effect = Instantiate (fireeffctparticle, hit.point, hit.transform.rotation);
			
				Destroy (effect, 15);
			}


			if (hit.collider.tag == "metal") {
				var effect = Instantiate (metal, hit.point, hit.transform.rotation);
				audio.PlayOneShot (metalsound, 2);
				Destroy (effect, 2);
			}
			// Searches every object tagged tag1, but only the exact names listed here die, each
			// group with its own clip; oilcan1 also searches tag1, with "set 4"/"set 5" names
			// instead.
			if (hit.collider.tag == "explosion") {
				var effect = Instantiate (drumexplosion, hit.point, hit.transform.rotation);
				audio.PlayOneShot (explosionsound, 2);
				Destroy (effect, 20);
			
				enemyArray2 = GameObject.FindGameObjectsWithTag ("tag1");
				foreach (var go in enemyArray2
			) {
					print ("tags"); 
					if (enemyArray2 == null)
				
						return;
							
					if (go.gameObject.name == ("explosion enemy1")
				||go.gameObject.name == ("explosion enemy2"
				)||go.gameObject.name == ("explosion enemy3")
					) {
					
						go.gameObject.animation.Play (gunenemydeath.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						// Each matching enemy schedules its own call; explosionenemycount shows
						// how they combine.
						Invoke ("explosionenemycount", 1.5f);	
					
					} else if (go.gameObject.name == ("explosion enemy4")) {
					
						go.gameObject.animation.Play (gunenemydeath3.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);
					} else if (go.gameObject.name == ("explosion enemy5"
				)||go.gameObject.name == ("explosion enemy6")) {
					
						go.gameObject.animation.Play (enemydeathanim.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);
					}
				}
			}

			// Works like the explosion branch but searches tag2 and accepts names with and without
			// " set 4".
			if (hit.collider.tag == "explosion2") {
				var effect = Instantiate (drumexplosion, hit.point, hit.transform.rotation);
				audio.PlayOneShot (explosionsound, 2);
				Destroy (effect, 20);
				enemyArray3 = GameObject.FindGameObjectsWithTag ("tag2");
				foreach (var go in enemyArray3
			) {
					print ("tags"); 
					if (enemyArray3 == null)
				
						return;
				
					if (go.gameObject.name == ("explosion2 enemy1"
				) || go.gameObject.name == ("explosion2 enemy2"
				) || go.gameObject.name == ("explosion2 enemy3"
				) || go.gameObject.name == ("explosion2 enemy1 set 4"
				) || go.gameObject.name == ("explosion2 enemy2 set 4"
				) || go.gameObject.name == ("explosion2 enemy3 set 4")
					) {
					
						go.gameObject.animation.Play (gunenemydeath.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);	
					
					} else if (go.gameObject.name == ("explosion2 enemy4"
				)||go.gameObject.name == ("explosion2 enemy4 set 4")) {
					
						go.gameObject.animation.Play (gunenemydeath3.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);
					} else if (go.gameObject.name == ("explosion2 enemy5"
				) || go.gameObject.name == ("explosion2 enemy6"
				) || go.gameObject.name == ("explosion2 enemy5 set 4")||go.gameObject.name == ("explosion2 enemy6 set 4")) {
					
						go.gameObject.animation.Play (enemydeathanim.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);
					}
				}
			}
			if (hit.collider.tag == "oilcan1") {
				var effect = Instantiate (drumexplosion, hit.point, hit.transform.rotation);
				audio.PlayOneShot (explosionsound, 2);
				Destroy (effect, 20);
				enemyArray3 = GameObject.FindGameObjectsWithTag ("tag1");
				foreach (var go in enemyArray3
			) {
					print ("tags"); 
					if (enemyArray3 == null)
				
						return;
					
					if (go.gameObject.name == ("explosion enemy1 set 4"
			 ) || go.gameObject.name == ("explosion enemy2 set 4"
			) || go.gameObject.name == ("explosion enemy3 set 4"
			) || go.gameObject.name == ("explosion enemy1 set 5"
			) || go.gameObject.name == ("explosion enemy2 set 5"
				) || go.gameObject.name == ("explosion enemy3 set 5")
					) {
					
						go.gameObject.animation.Play (gunenemydeath.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);	
					
					} else if (go.gameObject.name == ("explosion enemy4 set 4"
				) || go.gameObject.name == ("explosion enemy4 set 5")) {
					
						go.gameObject.animation.Play (gunenemydeath3.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);
					} else if (go.gameObject.name == ("explosion enemy5 set 4"
				) || go.gameObject.name == ("explosion enemy6 set 4"
				) || go.gameObject.name == ("explosion enemy5 set 5")
				||go.gameObject.name == ("explosion enemy6 set 5")) {
					
						go.gameObject.animation.Play (enemydeathanim.name, PlayMode.StopAll);
						Instantiate (blood, hit.point, transform.rotation);
						audio.PlayOneShot (enemyhitsound, 2);
						Destroy (go.gameObject, 1f);
						Invoke ("explosionenemycount", 1.5f);
					}
				}
			} else if (hit.collider.tag == "health") {
				// Restores the hero's health to full; the picked-up object disappears after 1.1 s.
				gameUI1.playerHealth = gameUI1.INITIAL_HEALTH;
				Destroy (hit.collider.gameObject, 1.1f);
			}
		}
		// The flash spawns only when SmoothLookAt.issnipper is false, hit or miss, and is
		// destroyed after 0.07 s.
		if (SmoothLookAt.issnipper == false) {
			var flash = Instantiate (muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation);
							
			Destroy (flash, 0.07f);
		}
	}
	

  /// <summary>
  /// CancelInvoke drops every pending call of this method; for two kills 1 s apart, the first call
  /// at 1.5 s adds 1 and cancels the second, so the count rises by 1.
  /// </summary>
  public void enemycountin ()
  {
		enemycount++;
		CancelInvoke ("enemycountin");
	}


  /// <summary>
  /// A barrel that kills three enemies schedules three calls; the first adds 6 and cancels the
  /// other two, so the count rises by 6 whenever at least one enemy matched.
  /// </summary>
  public void explosionenemycount ()
  {
		enemycount += 6;
		CancelInvoke ("explosionenemycount");
	}	
public void OnGUI ()
  {
		// Drawing and firing happen only while gameUI1 reports no pause, game over, or mission
		// failed or complete.
		if (gameUI1.IsPause == false && gameUI1.gameOver == false && gameUI1.missionfailcheck == false && gameUI1.missioncompletecheck == false) {
			// OnGUI can run more than once a frame, but resetting rectone first means a touch
			// fires at most once per Update.
			if (rectone == false) {
				rectone = true;
				button1attck1 = true;
				// On a firing pass the button texture is drawn lower, at 0.63 of the height
				// instead of 0.59.
				GUI.DrawTexture (new Rect (Screen.width * 0.83f, Screen.height * 0.63f, Screen.width * 0.15f, Screen.width * 0.15f * 256 / 256), attckbutton);
				playerattack ();
			} else if (GUI.Button (new Rect (Screen.width * 0.83f, Screen.height * 0.59f, Screen.width * 0.15f, Screen.width * 0.15f * 256 / 256), attckbutton, guiSkin.customStyles[0])) {
				
			}
			// The height keeps the texture's 244:127 ratio; at a width of 1280 it is 268.8 by
			// about 139.9 pixels.
			GUI.DrawTexture (new Rect (Screen.width * 0.745f, Screen.height * 0.03f, Screen.width * 0.21f, Screen.width * 0.21f * 127 / 244), rangerstex);
			GUI.Label (new Rect (Screen.width * 0.875f, Screen.height * 0.097f, Screen.width * 0.15f, Screen.width * 0.15f), " " + enemycount, guiSkin.customStyles[0]);
		} 
	
}
}
