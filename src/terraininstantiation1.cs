/*
 * Lays a stretch of track in a single frame rather than on triggers. The constructor sets
 * terrainmaking, so the first Update lays three random tracks in a row; setting terrainmaking2
 * lays three more further on.
 */
using UnityEngine;

[System.Serializable]
public class terraininstantiation1 : MonoBehaviour
{
	public bool hurdleson;
	public bool firstTrackStatus;
	public bool showNormalGizmos;
	public Transform player;
	public bool trackBool;
	[System.NonSerialized]
	public static float distanceCovered;
	private GameObject finalTrack;	
	public float suspensionDistance = 0.2f;
	private GameObject[]  Particle = new GameObject[4];
	
	private float endPoint = -3.7f;
	private float trackLength = 638.875f;

	private GameObject SecondTrack;
	public GameObject[] Track = new GameObject[4];
	
	public Vector3 position = new Vector3(5.138193f, 2.408457f, -3.7f);
	
	public GameObject startingtrack;
	public GameObject endingtrack;
	public bool terrainmaking;
	public bool terrainmaking2;
	public terraininstantiation1()
	{
		this.terrainmaking = true;
		
	}
	
	public virtual void Start()
	{
		firstTrackStatus= false;
		hurdleson= false;
	    distanceCovered = 0;
		  
	}
	
	public virtual void Update(){
		if(terrainmaking==true)
		{
		int i;
		int rand = 0;
		
		   // From -3.7 the tracks land at z 635.175, 1274.05 and 1912.925; the third reuses the
		   // last rand.
		   for(i=0;i<2;i++)
		{
			rand = Random.Range(0, 3);
			endPoint += trackLength;
			
			Instantiate(Track[rand],new Vector3(position.x,  position.y,  endPoint), Quaternion.identity);
			
		}
		endPoint += trackLength;
		
		SecondTrack = Instantiate(Track[rand],new Vector3(position.x,  position.y,  endPoint), Quaternion.identity) as GameObject;
		terrainmaking = false;
		}
		
		// Continues from the same endPoint but shifted 800 further, e.g. 3351.8, 3990.675 and
		// 4629.55 after the first batch; the flag is then cleared so each request builds once.
		if(terrainmaking2==true)
		{
			int i2;
			int rand2 = 0;
			for(i2=0;i2<2;i2++)
			{
			rand2 = Random.Range(0, 3);
			endPoint += trackLength;
			
			Instantiate(Track[rand2],new Vector3(position.x,  position.y,  endPoint + 800), Quaternion.identity);
			
			}
			endPoint += trackLength;
		
		SecondTrack = Instantiate(Track[rand2],new Vector3(position.x,  position.y,  endPoint + 800), Quaternion.identity) as GameObject;

		terrainmaking2 = false;
		}
	}
}
