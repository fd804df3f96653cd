/*
 * Runs the in-game health bar and the pause, death, mission-failed and mission-complete screens by
 * switching which panel objects are active. Start resets every shared static flag. Update toggles
 * pause on Escape, starts the death sequence when health falls below zero, and polls the mission
 * flags every frame. Health, pause, end-state and ad flags are public statics, so any script can
 * read or write them. Every end state freezes time with timeScale 0, silences the listener and
 * disables HeroAiming on the object named "maingameplayer". OnGUI draws the bar only while no
 * pause or end state is active.
 */
using UnityEngine;
using System;

[Serializable]
public class gameUI1 : MonoBehaviour {
	public bool isDeathAds = true;
	public Texture texPause;
	public Texture texGameOver;
	public Texture missionover;
	public GUISkin guiSkin;
	public Texture pause;
	public static bool lose;
	public static float playerHealth = 1000;
	/// <summary>
	/// Start resets this to 102; OnGUI overwrites it with playerHealth whenever health differs from
	/// INITIAL_HEALTH.
	/// </summary>
	public static float currentHealth = 102;
	public static float INITIAL_HEALTH = 1000;
	private float clockFGMaxWidth;
	public Texture clockBG;
	public Texture clockFG;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	public Texture snipperbtn;
	public Texture zoomin;
	public bool zoomfastin;
	public bool dontzoomsecondcam;
	public bool sniperView;
	public Transform myplayer;
	public AnimationClip playerdeath;
	public static bool message1;
	public static float newBarWidth;
	public GameObject pausebtn;
	public GameObject gamepaused;
	public GameObject gameover;
	public GameObject gamefailed;
	public GameObject gamecomplete;
	public static bool missionfail;
	public static bool missioncomplete;
	/// <summary>
	/// These latch once the fail or complete panel opens; they block pause toggling and hide the
	/// health bar.
	/// </summary>
	public static bool missionfailcheck;
	public static bool missioncompletecheck;
	public static bool IsPause;
	public static bool gameOver;
	public AudioClip playerdeathsound;
	/// <summary>
	/// This class only sets these ad flags: pause and end states raise showAdmobBanner, and resume
	/// raises hideAdmobBanner.
	/// </summary>
	public static bool showAdmobBanner;
	public static bool hideAdmobBanner;
	public static bool showgameOverAd;
	public static bool showAd;
	public virtual void Start() {
		showAdmobBanner = false;
		hideAdmobBanner = false;
		showgameOverAd = false;
		showAd = false;
		missionfail = false;
		missioncomplete = false;
		missionfailcheck = false;
		missioncompletecheck = false;
		// A stored 0 mutes; any other value plays at full volume.
		if (PlayerPrefs.GetInt("sound") == 0) AudioListener.volume = 0; else AudioListener.volume = 1;
		IsPause = false;
		lose = false;
		gameOver = false;
		// Static fields keep their values across scene reloads, so without these resets a previous
		// game-over or pause would carry into the new round.
		Time.timeScale = 1;
		myplayer.animation[playerdeath.name].layer = 21;
		currentHealth = 102;
		playerHealth = INITIAL_HEALTH;
		// Sizes scale with screen height and are truncated by the int cast; at 720 px the bar is
		// 240 wide and 102 high.
		btnHealthWidth = (int) (Screen.height * 0.3345f);
		btnHealthHeight = (int) (Screen.height * 0.143f);
		btnHealthX = (int) (Screen.height * 0.02f);
		btnHealthY = (int) (Screen.height * 0.02f);
		pausebtn.SetActive(true);
		gamepaused.SetActive(false);
		gameover.SetActive(false);
		gamefailed.SetActive(false);
		gamecomplete.SetActive(false);
	}
	public virtual void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// The flag flips first, but the panel only changes when no end state is showing.
			IsPause = !IsPause;
			if (IsPause == true && gameOver == false && missionfailcheck == false && missioncompletecheck == false) gamepausedcall(); else if (IsPause == false && gameOver == false && missionfailcheck == false && missioncompletecheck == false) {
				resumegame();
				Time.timeScale = 1;
			}
		}
		// Death starts once the hero's health drops below zero.
		if (playerHealth < 0) {
			myplayer.animation.Play(playerdeath.name);
			// lose marks the death, so its sound and the game-over call are queued once.
			if (lose == false) {
				lose = true;
				audio.PlayOneShot(playerdeathsound, 2);
				// Invoke counts scaled time, so the death animation and sound play for two seconds
				// before gameovercall freezes the game.
				Invoke("gameovercall", 2);
			}
		}
		// The called methods clear these flags, so each panel opens only once per raise.
		if (missionfail == true) gamefailedcall();
		if (missioncomplete == true) gamecompletecall();
	}
	public virtual void OnGUI() {
		GUI.skin = guiSkin;
		// Both branches use the same formula; with health 500 and width 240, the bar is
		// 500/1000·240/1.23 ≈ 97.6, drawn 20 narrower.
		if (playerHealth == INITIAL_HEALTH) newBarWidth = playerHealth / INITIAL_HEALTH * btnHealthWidth / 1.23f; else {
			currentHealth = playerHealth;
			newBarWidth = currentHealth / INITIAL_HEALTH * btnHealthWidth / 1.23f;
		}
		if (IsPause == false && gameOver == false && missionfailcheck == false && missioncompletecheck == false) {
			GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.039f, btnHealthWidth + 25, btnHealthHeight), clockBG);
			// The foreground is hidden at zero or below, leaving only the background frame.
			if (playerHealth > 0) GUI.DrawTexture(new Rect(Screen.width * 0.079f, Screen.height * 0.13f, newBarWidth - 20, btnHealthHeight - (btnHealthHeight * 1.2f)), clockFG);
		}
	}
	public virtual void sniperViewTrue() {
		sniperView = true;
	}
	public virtual void gamepausedcall() {
		showAdmobBanner = true;
		hideAdmobBanner = false;
		showAd = true;
		// This requires an active object named "maingameplayer" carrying HeroAiming; otherwise
		// GetComponent is called on null.
		GameObject.Find("maingameplayer").GetComponent<HeroAiming>().enabled = false;
		AudioListener.volume = 0;
		IsPause = true;
		// With timeScale 0, Update still runs, so Escape can resume the game.
		Time.timeScale = 0;
		pausebtn.SetActive(false);
		gamepaused.SetActive(true);
	}
	public virtual void resumegame() {
		GameObject.Find("maingameplayer").GetComponent<HeroAiming>().enabled = true;
		IsPause = false;
		showAdmobBanner = false;
		hideAdmobBanner = true;
		if (PlayerPrefs.GetInt("sound") == 0) AudioListener.volume = 0; else AudioListener.volume = 1;
		Time.timeScale = 1;
		pausebtn.SetActive(true);
		gamepaused.SetActive(false);
	}
	public virtual void gameovercall() {
		GameObject.Find("maingameplayer").GetComponent<HeroAiming>().enabled = false;
		showgameOverAd = true;
		showAdmobBanner = true;
		hideAdmobBanner = false;
		AudioListener.volume = 0;
		gameOver = true;
		Time.timeScale = 0;
		gameover.SetActive(true);
		pausebtn.SetActive(false);
		IsPause = false;
	}
	public virtual void gamefailedcall() {
		IsPause = false;
		GameObject.Find("maingameplayer").GetComponent<HeroAiming>().enabled = false;
		showgameOverAd = true;
		showAdmobBanner = true;
		hideAdmobBanner = false;
		missionfailcheck = true;
		// Clearing the trigger stops Update from re-entering this method every frame.
		missionfail = false;
		AudioListener.volume = 0;
		Time.timeScale = 0;
		pausebtn.SetActive(false);
		gamefailed.SetActive(true);
	}
	public virtual void gamecompletecall() {
		IsPause = false;
		GameObject.Find("maingameplayer").GetComponent<HeroAiming>().enabled = false;
		showgameOverAd = true;
		showAdmobBanner = true;
		hideAdmobBanner = false;
		missioncompletecheck = true;
		// Clearing the trigger stops Update from re-entering this method every frame, while
		// missioncompletecheck keeps the panel state.
		missioncomplete = false;
		AudioListener.volume = 0;
		Time.timeScale = 0;
		pausebtn.SetActive(false);
		gamecomplete.SetActive(true);
	}
}
