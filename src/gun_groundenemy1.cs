/*
 * Moves a ground enemy toward the player Transform and, within attackDist, holds it still and
 * shoots at the object named "maingameplayer". Update checks the distance every frame. Outside
 * attackDist, the model turns and the rigidbody advances at localSpeed unless one of the named
 * death clips plays. Inside it, speed is zeroed, Attack runs and the rigidbody is frozen. Attack
 * schedules Anim every 0.5 s; Anim shows a muzzle flash and raycasts, taking 0.9 from
 * gameUI1.playerHealth per hit. The static myTimer is shared across instances and chooses between
 * stand_belly and idle when the enemy is out of the firing band.
 */
using System;
using UnityEngine;

[Serializable]
public class gun_groundenemy1 : MonoBehaviour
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
        // Attack shows stand_belly while myTimer falls from 5 to 4 and idle below 4. The field is
        // static, so each Start resets it for every instance.
        myTimer = 5;
        // The configured speed is saved here so Update can put it back after zeroing localSpeed in
        // range.
        this.tempspeed = this.localSpeed;
        this.model.animation[this.moveAnim.name].wrapMode = WrapMode.Loop;
        this.model.animation[this.attackAnim.name].wrapMode = WrapMode.Once;
        this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Once;
        // In the legacy animation system the higher layer takes precedence: idle 15, stand_belly
        // 12, attack 10, move 9. Attack later moves the attack clip to layer 1.
        this.model.animation[this.idleAnim.name].layer = 15;
        this.model.animation[this.moveAnim.name].layer = 9;
        this.model.animation[this.attackAnim.name].layer=10;
        this.model.animation[this.stand_belly.name].layer=12;
    }
    
    public virtual void  Update() {
        if (Vector3.Distance(this.model.position,this.player.position) > this.attackDist) {
            // While any of these named death clips plays, the attack clip is stopped and no
            // turning or movement happens.
            if (this.model.animation.IsPlaying("Daying_on_back") || this.model.animation.IsPlaying("Daying_on_belt") || this.model.animation.IsPlaying("MG_Die_on_back") || this.model.animation.IsPlaying("MG_Die_on_belt") || this.model.animation.IsPlaying("Daying_squat") || this.model.animation.IsPlaying("Daying_lying") || this.model.animation.IsPlaying("MG_Die_belly") || this.model.animation.IsPlaying("MG_Die_squat") || this.model.animation.IsPlaying("MG_Die_knocked_backward")) {
                this.model.animation.Stop(this.attackAnim.name);
                print("attack");
            }
            else {
                isEnemyHitPlayer = false;
                // A Slerp factor of deltaTime*9 is about 0.15 at 60 fps, closing roughly 15% of
                // the remaining angle per frame.
                this.model.rotation = Quaternion.Slerp(this.model.rotation,Quaternion.LookRotation(this.player.position - this.model.position),Time.deltaTime * 9);
                // Only the yaw is kept, so the model never tilts toward the player.
                this.model.eulerAngles = new Vector3(0,this.model.eulerAngles.y,0);
                // Forward speed in world space; times deltaTime this gives localSpeed units per
                // second, e.g. 9 * 0.02 = 0.18 per step.
                var movementDirection = this.model.TransformDirection(0,0,this.localSpeed);
                this.rigidbody.MovePosition(this.rigidbody.position + movementDirection * Time.deltaTime);
                // The move clip is only started when none of these three death clips is playing.
                if (!this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_squat") && !this.model.animation.IsPlaying("MG_Die_knocked_backward")) {
                    this.model.animation.Play(this.moveAnim.name);
                }
            }
            // isEnemyRun is never cleared in this class, so the footstep is queued once, 0.1 s
            // after the first chase frame.
            if (!this.isEnemyRun) {
                this.isEnemyRun = true;
                Invoke("EnemyRun",0.1f);
            }
        }
        // At or within attackDist the enemy stops, attacks, and has all rigidbody motion frozen.
        if (Vector3.Distance(this.model.position,this.player.position) <= this.attackDist) {
            this.localSpeed = 0;
            this.Attack();
            this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
        else {
            // Restores the saved speed once the player is outside attackDist.
            this.localSpeed = this.tempspeed;
        }
    }
    
    /// <summary>
    /// Stops the move clip and plays idle, which runs once due to the wrap mode set in Start.
    /// </summary>
    public virtual void  idle() {
        this.model.animation.Stop(this.moveAnim.name);
        this.model.animation.Play(this.idleAnim.name);
    }
    
    public virtual void  Attack() {
        // The target is found by name on each call; the firing band below measures player against
        // it.
        this.target = GameObject.Find("maingameplayer").transform;
        var direction = this.target.position - this.transform.position;
        var rotation = Quaternion.LookRotation(direction * 2);
        // With x and z cleared, only y and w remain, so the rotation turns about the vertical
        // axis.
        rotation.x = 0;
        rotation.z = 0;
        this.transform.rotation = rotation;
        this.model.animation.Stop(this.moveAnim.name);
        // The attack clip runs at 70% speed.
        this.model.animation[this.attackAnim.name].speed = 0.7f;
        // The band is strictly between 10 and 45 units; for example 20 fires, but exactly 10 or 45
        // takes the else branch.
        if (Vector3.Distance(this.player.position,this.target.position) < 45 && Vector3.Distance(this.player.position,this.target.position) > 10) {
            if (!this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_squat") && !this.model.animation.IsPlaying("MG_Die_knocked_backward") && !this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("MG_Die_on_belt") && !this.model.animation.IsPlaying("Daying_squat") && !this.model.animation.IsPlaying("Daying_lying") && !this.model.animation.IsPlaying("MG_Die_belly")) {
                this.model.animation.Play(this.attackAnim.name,PlayMode.StopAll);
                if (this.model.animation.IsPlaying(this.attackAnim.name)) {
                    // Guarded so Anim is scheduled once rather than each frame; it runs at once
                    // and then every 0.5 s.
                    if (!this.isAttackAnimationStart) {
                        InvokeRepeating("Anim",0,0.5f);
                        this.isAttackAnimationStart = true;
                    }
                }
            }
        }
        else if (!this.model.animation.IsPlaying("Daying_on_back") && !this.model.animation.IsPlaying("MG_Die_squat") && !this.model.animation.IsPlaying("MG_Die_knocked_backward") && !this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("MG_Die_on_back") && !this.model.animation.IsPlaying("MG_Die_on_belt") && !this.model.animation.IsPlaying("Daying_squat") && !this.model.animation.IsPlaying("Daying_lying") && !this.model.animation.IsPlaying("MG_Die_belly")) {
            // Each instance here subtracts its own deltaTime from the shared timer, so several
            // enemies shorten the countdown together.
            myTimer = myTimer - Time.deltaTime;
            // Between 5 and 4 stand_belly plays; below 4 idle is restarted each frame; at exactly
            // 4, or 5 and above, nothing plays.
            if (myTimer < 5 && myTimer > 4) {
                this.model.animation.Play(this.stand_belly.name,PlayMode.StopAll);
            }
            else if (myTimer < 4) {
                this.model.animation.Play(this.idleAnim.name,PlayMode.StopAll);
            }
            // Clearing the flag and cancelling Anim lets firing start again if the band is
            // re-entered.
            this.isAttackAnimationStart = false;
            CancelInvoke("Anim");
        }
        // Each call sets the attack clip's layer to 1, replacing the 10 set in Start.
        this.model.animation[this.attackAnim.name].layer=1;
    }
    
    public virtual void  EnemyHitPlayer() {
        // The integer Range excludes 2, giving 0 or 1 evenly; the chosen clip plays at volume
        // scale 2.
        var temp = UnityEngine.Random.Range(0,2);
        if (temp == 0) {
            this.audio.PlayOneShot(this.enemyAttack1,2);
        }
        else {
            this.audio.PlayOneShot(this.enemyAttack2,2);
        }
    }
    
    public virtual void  EnemyRun() {
        // Plays the footstep clip once at volume scale 5.
        this.audio.PlayOneShot(this.enemyFootStep,5);
    }
    
    public virtual void  Anim() {
        // Anim does nothing on ticks when the attack clip is not playing.
        if (this.model.animation.IsPlaying(this.attackAnim.name)) {
            var flash = MonoBehaviour.Instantiate(this.muzzelFlash,this.muzzelFlashPosition.transform.position,this.muzzelFlashPosition.transform.rotation);
            // The flash is removed 0.07 s after it spawns.
            GameObject.Destroy(flash,0.07f);
            var direction = GameObject.Find("maingameplayer").transform.position - this.transform.position;
            RaycastHit hit;
            // The ray starts 2 units above this object, parallel to the line to the player, and
            // counts only if its first hit is tagged "player".
            if (Physics.Raycast(this.transform.position + new Vector3(0,2,0),direction,out hit) && hit.collider.tag == "player") {
                // Two shots per second at 0.9 each drain 1.8 health per second.
                gameUI1.playerHealth -= 0.9f;
                // Reflection and lines are debug drawing only, shown in the Scene view.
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
