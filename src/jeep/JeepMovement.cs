/*
 * A Unity component that moves the jeep backward along its local axis at a speed that steps up
 * with elapsed time. It fires a bullet when a touch begins inside a fixed screen rectangle. On
 * entering a trigger with a matching tag, it leaves only one of five object groups active. Start
 * resets the timer and hides every group but set1.
 */
using UnityEngine;

public class JeepMovement : MonoBehaviour
{

    public Transform COG;
    public GameObject bullet;
    public GameObject muzzelFlash;
    public GameObject muzzelFlashPosition;
    public GameObject muzzleEffect;
    private Rect fireRect;
    private RaycastHit hit;
    private Ray ray;
    public GameObject set1;
    public GameObject set2;
    public GameObject set3;
    public GameObject set4;
    public GameObject set5;
    public float myTimer;
    private string textTime;
    private int minutes;
    private int seconds;
    private int fraction;
    private float speed = 10;

    void Start()
    {
        myTimer = 0;
        // Touch positions are in screen pixels with the origin at bottom-left, so this is a
        // 100-pixel square at the right edge, spanning 100 to 200 pixels up.
        fireRect = new Rect(Screen.width - 100, 100, 100, 100);
        set2.SetActive(false);
        set3.SetActive(false);
        set4.SetActive(false);
        set5.SetActive(false);
    }

    void Update()
    {
        
        myTimer += Time.deltaTime;
        // Time bands pick the speed. A timer landing exactly on a boundary such as 20 matches no
        // branch, so speed keeps its last value. At 30 seconds, speed is 6.
        if (myTimer > 0f && myTimer < 20f)
        {
            speed = 4f;
        }
        else if (myTimer > 20f && myTimer < 40f)
        {
            speed = 6f;
        }
        else if (myTimer > 40f && myTimer < 80f)
        {
            speed = 8f;
        }
        else if (myTimer > 80f && myTimer < 120f)
        {
            speed = 10f;
        }
        else if (myTimer > 120f && myTimer < 150f)
        {
            speed = 13f;
        }
        else if (myTimer > 150f && myTimer < 200f)
        {
            speed = 15f;
        }
        else if (myTimer > 200)
        {
            speed = 16f;
        }

        transform.Translate(Vector3.back * speed * Time.deltaTime);
        // X is pinned to a constant after moving, so the jeep only travels in Y and Z.
        transform.position = new Vector3(-9.035055f, transform.position.y, transform.position.z);

        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (fireRect.Contains(touch.position) && touch.phase == TouchPhase.Began)
                {
                    // The bullet spawns at the prefab's own position, and the break caps firing at
                    // one bullet per frame.
                    Instantiate(bullet);
                    break;
                }
            }
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // A tag matching none of these checks changes nothing.
        if (other.gameObject.tag == "enemyactive2")
        {
            set1.SetActive(false);
            set2.SetActive(true);
            set3.SetActive(false);
            set4.SetActive(false);
            set5.SetActive(false);
        }
        if (other.gameObject.tag == "enemyactive3")
        {
            set1.SetActive(false);
            set2.SetActive(false);
            set3.SetActive(true);
            set4.SetActive(false);
            set5.SetActive(false);
        }
        if (other.gameObject.tag == "enemyactive4")
        {
            set1.SetActive(false);
            set2.SetActive(false);
            set3.SetActive(false);
            set4.SetActive(true);
            set5.SetActive(false);
        }
        if (other.gameObject.tag == "enemyactive5")
        {
            set1.SetActive(false);
            set2.SetActive(false);
            set3.SetActive(false);
            set4.SetActive(false);
            set5.SetActive(true);
        }
    }
}
