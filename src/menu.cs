/*
 * Drives the main menu. Start seeds the "sound" preference on first run, and Update re-applies the
 * cached value in temp every frame. Escape closes help if it is open; otherwise it toggles the
 * quit dialogue. OnGUI draws help as a full-screen image with an invisible full-screen button;
 * that button sets helpoff to false, and Update turns this into backbuttondia on the next frame.
 * The public parameterless methods switch sound, quit the application or load the "demo" scene.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class menu : MonoBehaviour {
	public GameObject menubuttons;
	public GameObject quittexdialgue;
	public GameObject musicon;
	public GameObject musicoff;
	public int temp;
	public Texture help;
	public Texture blackimage;
	public Texture helpbackbutton;
	public bool musictrue = true;
	public bool helptexture;
	public GUISkin mySkin;
	public bool IsQuit;
	public bool ismenu = true;
	public bool ishelp;
	public bool helpoff = true;
	public virtual void Start() {
		helpoff = true;
		ismenu = true;
		ishelp = false;
		IsQuit = false;
		Time.timeScale = 1;
		// GetInt returns 0 for a missing key, so sound defaults to on exactly once.
		if (PlayerPrefs.GetInt("FirstTime") == 0) {
			PlayerPrefs.SetInt("FirstTime", 1);
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.Save();
		}
		// Because Update re-applies this every frame, any direct AudioListener.volume change lasts
		// only until the next Update.
		temp = PlayerPrefs.GetInt("sound");
		if (temp == 1) {
			musicon.SetActive(true);
			musicoff.SetActive(false);
			AudioListener.volume = 1;
		} else if (temp == 0) {
			musicon.SetActive(false);
			musicoff.SetActive(true);
			AudioListener.volume = 0;
		}
		helptexture = false;
		menubuttons.SetActive(true);
		quittexdialgue.SetActive(false);
	}
	public virtual void Update() {
		print(AudioListener.volume);
		// OnGUI sets ishelp while help is drawn, which is how Escape knows to close help rather
		// than toggle quit.
		if (Input.GetKeyDown(KeyCode.Escape)) if (ishelp) {
			print("help");
			ismenu = true;
			backbuttondia();
			ishelp = false;
			Time.timeScale = 1.0f;
		} else if (ismenu) {
			IsQuit = !IsQuit;
			if (IsQuit) quitdialogue(); else {
				backbuttondia();
				Time.timeScale = 1;
			}
		}
		if (temp == 1) {
			musicon.SetActive(true);
			musicoff.SetActive(false);
			AudioListener.volume = 1;
		} else if (temp == 0) {
			musicon.SetActive(false);
			musicoff.SetActive(true);
			AudioListener.volume = 0;
		}
		// backbuttondia sets helpoff back to true, so this runs once per tap.
		if (helpoff == false) backbuttondia();
	}
	public virtual void helpcall() {
		helptexture = true;
		menubuttons.SetActive(false);
		quittexdialgue.SetActive(false);
	}
	public virtual void quitdialogue() {
		ismenu = true;
		audio.mute = true;
		AudioListener.volume = 0;
		print(AudioListener.volume);
		helptexture = false;
		quittexdialgue.SetActive(true);
		menubuttons.SetActive(false);
	}
	public virtual void soundondia() {
		musicon.SetActive(true);
		musicoff.SetActive(false);
		PlayerPrefs.SetInt("sound", 1);
		PlayerPrefs.Save();
		// Reading the value back keeps temp in step, so the next Update applies the new setting.
		temp = PlayerPrefs.GetInt("sound");
		audio.Play();
	}
	public virtual void soundoffdia() {
		musicon.SetActive(false);
		musicoff.SetActive(true);
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.Save();
		temp = PlayerPrefs.GetInt("sound");
		audio.Stop();
	}
	public virtual void backbuttondia() {
		helptexture = false;
		helpoff = true;
		ishelp = false;
		IsQuit = false;
		print("innnnn");
		print(AudioListener.volume);
		audio.mute = false;
		AudioListener.volume = 1;
		menubuttons.SetActive(true);
		quittexdialgue.SetActive(false);
	}
	public virtual void sharebtn() {

	}
	public virtual void appoff() {
		Application.Quit();
	}
	public virtual void OnGUI() {
		if (helptexture == true) {
			// This is set during drawing so that Escape in Update can detect that help is open.
			ishelp = true;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackimage, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), help, ScaleMode.ScaleToFit);
			// The button covers the whole screen, so a tap anywhere closes help; mySkin must have
			// at least one custom style.
			if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), " ", mySkin.customStyles[0])) {
				helpoff = false;
			}
		}
	}
	public virtual void play() {
		Application.LoadLevel("demo");
		// The spinner is started on this object right after the scene load is requested.
		StartCoroutine(Load());
	}
	public virtual IEnumerator Load() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
