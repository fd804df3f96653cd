/*
 * Keeps road ahead of the vehicle by placing track prefabs end to end along z, 638.875 units
 * apart. Start lays one track and a TimeFinishLine; each TimeFinish trigger then lays the next
 * track and finish line, alternating between the FirstTrack and SecondTrack references.
 */
using UnityEngine;

[System.Serializable]
public class terraininstantiation : MonoBehaviour
{
	public bool hurdleson;
	
	public bool firstTrackStatus;
	public bool showNormalGizmos;
	public Transform player;
	public bool trackBool;
	[System.NonSerializedAttribute]
	public static float distanceCovered;
	
	private GameObject finalTrack;
	
	public   float suspensionDistance = 0.2f;
	private GameObject[]  Particle = new GameObject[4];
	
	private float endPoint = -3.7f;
	private float trackLength = 638.875f;
	
	public GameObject LastTrack;
	private GameObject SecondTrack;
	public GameObject FirstTrack;
	public GameObject TimeFinishLine;
	public GameObject[] Track = new GameObject[4];
	
	public Vector3 position = new Vector3(5.138193f, 2.408457f, -3.7f);
	
	
	public virtual void Start()
	{
		firstTrackStatus= false;
		hurdleson= false;
	
		int rand;
		
   		   distanceCovered = 0;
		 
		   // Random.Range with ints excludes the upper bound, so only Track[0] to Track[2] are
		   // picked.
		   rand = Random.Range(0, 3);
		   
		endPoint += trackLength;
		
		SecondTrack = Instantiate(Track[rand],new Vector3(position.x,  position.y,  endPoint), Quaternion.identity) as GameObject;
		
			Instantiate(TimeFinishLine,new Vector3(-9.190372f, 2.414982f,  endPoint - 530f), Quaternion.identity);
			
	}
	
	public virtual void Update(){
	}
	
	 public virtual void OnTriggerEnter(Collider col) {
	 if(col.gameObject.tag=="TimeFinish")
	 {
	 	 int rand1 = Random.Range(0, 3);
		 
		endPoint+=trackLength;
		
		// trackBool flips after every trigger, so each new track replaces the one laid two
		// triggers earlier.
		if(trackBool==true){
		 Destroy(SecondTrack);
		SecondTrack = Instantiate(Track[rand1],new Vector3(position.x,  position.y,  endPoint), Quaternion.identity) as GameObject;
			}
		else{
		 Destroy(FirstTrack);
		FirstTrack = Instantiate(Track[rand1],new Vector3(position.x,  position.y,  endPoint), Quaternion.identity) as GameObject;
		firstTrackStatus = true;
		}
		
		trackBool = !trackBool;
		
		Instantiate(TimeFinishLine,new Vector3(-9.190372f, 2.414982f,  endPoint - 530f), Quaternion.identity);
		
		
		}
		}
}
