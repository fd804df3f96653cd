/*
 * Runs an intro screen that types a message one letter at a time, fades in a GUITexture,
 * deactivates the player after 2 s, and then shows a button that loads the "jeep" scene. Update
 * counts myTimer down, and reset1 and reset flip the static istry flag about every half second, so
 * the button switches between two rectangles.
 */
using UnityEngine;
#pragma warning disable 0414

using System.Collections;
using System;
[System.Serializable]

public class gameplaystart : MonoBehaviour {
  public static float myTimer;
  public float ForTex;
  public GUITexture oneText;
  public static bool istry = true;
  public GUISkin guiSkin;
  public GameObject prevjeep;
  public GameObject player;
  public bool showbutton;
  public string message;
  public string text;

  public float letterPause = 0.05f;
  public void  Start ()
  {
		// The font scales with screen width; 1280 pixels gives (int)44.8 = 44.
		guiSkin.customStyles [9].fontSize = (int)(Screen.width * 0.035f);
		var tempColor = oneText.color;
		tempColor.a = 0;
		oneText.color = tempColor;
		message = "You Picked the Wrong person to \n mess with young boys ....!!!\n Catch me if you can ...!!!!";

		text = String.Empty;
		StartCoroutine (TypeText ());
		Invoke ("jeepdisable", 2);
		myTimer = 2;

	}
  public void jeepdisable ()
  {
		player.SetActive (false);
	}
  public void Update ()
  {

		myTimer -= Time.deltaTime;
		// Once the timer is below 1.5, reset1 is scheduled every frame until reset puts myTimer
		// back to 2 half a second later.
		if (myTimer < 1.5f)
			Invoke ("reset1", 0);

	}
   public IEnumerator TypeText ()
   {
		// Adds one character every letterPause seconds; 0.05 s gives 20 letters per second.
		foreach (char letter in message.ToCharArray()) {
			text += letter;
			yield return new WaitForSeconds (letterPause);
		} 
	}
  public void  OnGUI (){
	
		// Alpha rises by 0.005 per OnGUI call and stops after 100 calls at 0.5; movejeep is
		// scheduled on each call and shows the button 2 s later.
		if (ForTex < 0.5f) {
			ForTex += 0.005f;
			var tempColor = oneText.color;
			tempColor.a = ForTex;
			oneText.color = tempColor;
			Invoke ("movejeep", 2);
		}
		if (showbutton == true) {	
			// The two branches use slightly different rectangles, so the button changes size as
			// istry flips.
			if (istry == true) {
			
				if (GUI.Button (new Rect (Screen.width * 0.75f - 0.05f, Screen.height * 0.7f - 0.05f, Screen.width * 0.21f, Screen.width * 0.21f * 80 / 240), "", guiSkin.customStyles [4])) {
					text=null;
					StopAllCoroutines ();
					// The coroutine and the button flag are set after the scene load has been
					// requested.
					Application.LoadLevel ("jeep");
					StartCoroutine (Load ());
					showbutton = false;
				}
			} else {
			if (GUI.Button (new Rect (Screen.width * 0.74f, Screen.height * 0.7f, Screen.width * 0.24f, Screen.width * 0.24f * 80 / 240), "", guiSkin.customStyles [4])) {
				text=null;
				StopAllCoroutines ();
				Application.LoadLevel ("jeep");
				StartCoroutine (Load ());
				showbutton = false;
			}
			}
		}
		GUI.Label(new Rect(Screen.width * 0.4f , Screen.height * 0.38f ,Screen.width * 0.14f,  Screen.height * 0.21f),text,guiSkin.customStyles [9]);
	}
  public void movejeep ()
  {
		showbutton = true;
	}
  public void reset ()
  {
		istry = true;
		myTimer = 2.0f;
	}
  public void reset1 ()
  {
		istry = false;
		Invoke ("reset", 0.5f);
	}
   public IEnumerator Load ()
   {
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	
		yield return new WaitForSeconds(0);
	
	}
}
