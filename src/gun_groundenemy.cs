/*
 * Drives a ground enemy that chases the player Transform and, once within attackDist, stops and
 * shoots at the object named "maingameplayer". Each frame, Update compares the distance with
 * attackDist. Beyond it, the model turns toward the player and the rigidbody moves forward at
 * localSpeed, unless a death clip is playing. Within it, localSpeed is zeroed, Attack is called
 * and the rigidbody is frozen. Attack starts a repeating Anim call, which spawns a muzzle flash
 * and raycasts to lower gameUI1.playerHealth. The static myTimer is shared by all instances and
 * picks the stand-up and idle clips.
 */
using System;
using UnityEngine;

[Serializable]
public class gun_groundenemy : MonoBehaviour
{
    public Transform player = null;
    public Transform target = null;
    public Transform model = null;
    public GameObject muzzelFlash = null;
    public GameObject muzzelFlashPosition = null;
    public AnimationClip moveAnim = null;
    public AnimationClip attackAnim = null;
    public AnimationClip dieAnim = null;
    public AnimationClip idleAnim = null;
    public AnimationClip stand_belly = null;
    public AudioClip enemyFootStep = null;
    public AudioClip enemyAttack1 = null;
    public AudioClip enemyAttack2 = null;
    private float tempspeed = 0;
    public float localSpeed = 9;
    private bool isEnemyHit = false;
    private bool isEnemyRun = false;
    [NonSerialized]
    public static bool isEnemyHitPlayer = false;
    private bool isAttackAnimationStart = false;
    private float damage = 0.5f;
    public float attackDist = 5;
    public float midDist = 27;
    [NonSerialized]
    public static float currentHealth = 0;
    [NonSerialized]
    public static bool startEnemyPlayerAttack = false;
    private float ydec = 0;
    [NonSerialized]
    public static float myTimer = 0;
    private String textTime = null;
    private int minutes = 0;
    private int seconds = 0;
    private int fraction = 0;
    public virtual void  Start() {
        this.minutes = 0;
        this.seconds = 0;
        this.fraction = 0;
        // The countdown in Attack plays stand_belly while myTimer is between 5 and 4, then
        // idleAnim below 4. Because the field is static, every instance's Start resets it for all
        // instances.
        myTimer = 5;
        // tempspeed keeps the configured speed so Update can restore localSpeed after it is zeroed
        // inside attackDist.
        this.tempspeed = this.localSpeed;
        this.model.animation[this.moveAnim.name].wrapMode = WrapMode.Loop;
        this.model.animation[this.attackAnim.name].wrapMode = WrapMode.Once;
		this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Once;
		// In legacy animation a higher layer takes precedence, so idle (15) wins over stand_belly
		// (12), attack (10) and move (9); Attack later lowers the attack layer to 1.
		this.model.animation[this.idleAnim.name].layer = 15;
        this.model.animation[this.moveAnim.name].layer = 9;
        this.model.animation[this.attackAnim.name].layer=10;
        this.model.animation[this.stand_belly.name].layer=12;
    }
    
    public virtual void  Update() {
        if (Vector3.Distance(this.model.position,this.player.position) > this.attackDist) {
            // Death clips are matched by name; while any of them plays, the attack clip is stopped
            // and the enemy neither turns nor moves.
            if (this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_belt") || this.model.animation.IsPlaying("Daying_squat") || this.model.animation.IsPlaying("Daying_lying") || this.model.animation.IsPlaying("MG_Die_belly") || this.model.animation.IsPlaying("MG_Die_squat")) {
                this.model.animation.Stop(this.attackAnim.name);
                print("attack");
            }
            else {
                isEnemyHitPlayer = false;
                // The Slerp factor is deltaTime*9; at 60 fps that is about 0.15, so each frame
                // covers roughly 15% of the remaining turn.
                this.model.rotation = Quaternion.Slerp(this.model.rotation,Quaternion.LookRotation(this.player.position - this.model.position),Time.deltaTime * 9);
                // Clearing the x and z Euler angles keeps the model upright, so it only yaws
                // toward the player.
                this.model.eulerAngles = new Vector3(0,this.model.eulerAngles.y,0);
                // (0,0,localSpeed) is turned into the model's world forward; times deltaTime this
                // is localSpeed units per second, e.g. 9 * 0.02 = 0.18 units per step.
                var movementDirection = this.model.TransformDirection(0,0,this.localSpeed);
                this.rigidbody.MovePosition(this.rigidbody.position + movementDirection * Time.deltaTime);
                if (!this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_squat")) {
                    this.model.animation.Play(this.moveAnim.name);
                }
            }
            // Nothing in this class sets isEnemyRun back to false, so the footstep is scheduled
            // once, 0.1 s after the first chase frame.
            if (!this.isEnemyRun) {
                this.isEnemyRun = true;
                Invoke("EnemyRun",0.1f);
            }
        }
        // Inside or at attackDist, the enemy stops and attacks, and the rigidbody's position and
        // rotation are frozen.
        if (Vector3.Distance(this.model.position,this.player.position) <= this.attackDist) {
            this.localSpeed = 0;
            this.Attack();
            this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
        else {
            // Outside range the saved speed is restored, undoing the zero set above.
            this.localSpeed = this.tempspeed;
        }
    }
    
    /// <summary>
    /// Stops the looping move clip and plays the idle clip, which plays once because of its wrap
    /// mode.
    /// </summary>
    public virtual void  idle() {
        this.model.animation.Stop(this.moveAnim.name);
        this.model.animation.Play(this.idleAnim.name);
    }
    
    public virtual void  Attack() {
        // The target is looked up by name on every call, and its position is what the firing band
        // below measures against player.
        this.target = GameObject.Find("maingameplayer").transform;
        var direction = this.target.position - this.transform.position;
        var rotation = Quaternion.LookRotation(direction * 2);
        // Clearing the quaternion's x and z leaves only the y and w parts, so the applied turn is
        // about the vertical axis.
        rotation.x = 0;
        rotation.z = 0;
        this.transform.rotation = rotation;
        this.model.animation.Stop(this.moveAnim.name);
        // The attack clip plays at 70% speed.
        this.model.animation[this.attackAnim.name].speed = 0.7f;
        // Firing needs player and target strictly between 10 and 45 units apart; at 30 it fires,
        // while exactly 10 or 45 falls to the else branch.
        if (Vector3.Distance(this.player.position,this.target.position) < 45 && Vector3.Distance(this.player.position,this.target.position) > 10) {
            if (!this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_squat") && !this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("MG_Die_on_belt") && !this.model.animation.IsPlaying("Daying_squat") && !this.model.animation.IsPlaying("Daying_lying") && !this.model.animation.IsPlaying("MG_Die_belly")) {
                this.model.animation.Play(this.attackAnim.name,PlayMode.StopAll);
                if (this.model.animation.IsPlaying(this.attackAnim.name)) {
                    // The flag stops InvokeRepeating from stacking on every frame; Anim runs at
                    // once and then every 0.5 s.
                    if (!this.isAttackAnimationStart) {
                        InvokeRepeating("Anim",0,0.5f);
                        this.isAttackAnimationStart = true;
                    }
                }
            }
        }
        else if (!this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_squat") && !this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("MG_Die_on_belt") && !this.model.animation.IsPlaying("Daying_squat") && !this.model.animation.IsPlaying("Daying_lying") && !this.model.animation.IsPlaying("MG_Die_belly")) {
            // Every instance in this branch subtracts from the shared timer, so two such enemies
            // drain it twice as fast.
            myTimer = myTimer - Time.deltaTime;
            // Nothing plays at exactly 4 or at 5 and above; below 4 the idle clip is restarted
            // each frame.
            if (myTimer < 5 && myTimer > 4) {
                this.model.animation.Play(this.stand_belly.name,PlayMode.StopAll);
            }
            else if (myTimer < 4) {
                this.model.animation.Play(this.idleAnim.name,PlayMode.StopAll);
            }
            // Clearing the flag and cancelling Anim lets firing restart cleanly when the band is
            // entered again.
            this.isAttackAnimationStart = false;
            CancelInvoke("Anim");
        }
        // Runs on every call and replaces the layer 10 set in Start with 1.
        this.model.animation[this.attackAnim.name].layer=1;
    }
    
    public virtual void  EnemyHitPlayer() {
        // The integer Range excludes its maximum, so temp is 0 or 1 with even odds; each clip
        // plays at volume scale 2.
        var temp = UnityEngine.Random.Range(0,2);
        if (temp == 0) {
            this.audio.PlayOneShot(this.enemyAttack1,2);
        }
        else {
            this.audio.PlayOneShot(this.enemyAttack2,2);
        }
    }
    
    public virtual void  EnemyRun() {
        // The footstep clip plays once at volume scale 5.
        this.audio.PlayOneShot(this.enemyFootStep,5);
    }
    
    public virtual void  Anim() {
        // Shots happen only while the attack clip is playing; other ticks of the repeating call do
        // nothing.
        if (this.model.animation.IsPlaying(this.attackAnim.name)) {
            var flash = MonoBehaviour.Instantiate(this.muzzelFlash,this.muzzelFlashPosition.transform.position,this.muzzelFlashPosition.transform.rotation);
            // The flash instance is destroyed 0.07 s after it spawns.
            GameObject.Destroy(flash,0.07f);
            var direction = GameObject.Find("maingameplayer").transform.position - this.transform.position;
            RaycastHit hit;
            // The ray starts 2 units above this object, parallel to the line to the player, and
            // counts only if the first collider it hits is tagged "player".
            if (Physics.Raycast(this.transform.position + new Vector3(0,2,0),direction,out hit) && hit.collider.tag == "player") {
                // At 0.5 per shot and two shots per second, health falls by 1 per second.
                gameUI1.playerHealth -= 0.5f;
                // The reflected ray and the lines are debug drawing only, visible in the Scene
                // view.
                var incoming = hit.point - this.transform.position;
                var reflect = Vector3.Reflect(incoming,hit.normal);
                Debug.DrawLine(this.transform.position,hit.point,Color.red);
                Debug.DrawRay(hit.point,reflect,Color.green);
            }
        }
    }
    
    public virtual void  Main() {
    }
    
}
