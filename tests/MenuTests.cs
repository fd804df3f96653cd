/*
 * Starts the menu level and checks the sound switches, the saved sound setting, the help picture,
 * the quit dialog and the play button. Commands press named buttons, tap the screen and send
 * Escape. Results are read from PlayerPrefs, AudioListener.volume and which objects
 * GameObject.Find still sees.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstLaunchTurnsSoundOn() {
		var o = Game.Play("menu", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("hidden musicoff", o);
		Assert.Contains("listener volume 1", o);
		Assert.True(GameObject.Find("musicon").activeSelf);
	}

	[Fact]
	public void SoundButtonsSaveTheSettingAndSwitchTheMusic() {
		var o = Game.Play("menu", "wait 0.1", "press soundoffdia", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Contains("menu stops menumusic", o);
		Assert.Contains("listener volume 0", o);
		// GameObject.Find skips inactive objects, so null here means musicon is hidden.
		Assert.Null(GameObject.Find("musicon"));
		o = Game.Then("press soundondia", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("menu plays menumusic", o);
		Assert.Contains("listener volume 1", o);
		Assert.Null(GameObject.Find("musicoff"));
	}

	[Fact]
	public void SavedSoundOffStaysOffWhenTheMenuStartsAgain() {
		// Pointing PlayerPrefs at a temporary file lets the sound-off choice carry into the second
		// session. Finally deletes the file and clears the path.
		PlayerPrefs.path = Path.GetTempFileName();
		try {
			Game.Play("menu", "wait 0.1", "press soundoffdia", "wait 0.1");
			Game.Play("menu", "wait 0.1");
			Assert.Equal(0, AudioListener.volume);
			Assert.NotNull(GameObject.Find("musicoff"));
			Assert.Null(GameObject.Find("musicon"));
		} finally {
			File.Delete(PlayerPrefs.path);
			PlayerPrefs.path = null;
		}
	}

	[Theory]
	[InlineData("tap 100 100")]
	[InlineData("key Escape")]
	public void HelpPictureClosesAndEscapeThenOpensTheQuitDialog(string close) {
		var o = Game.Play("menu", "wait 0.1", "press helpcall", "wait 0.1");
		Assert.Contains("texture help (0, 0, 1280, 720)", o);
		Assert.Contains("hidden menubuttons", o);
		// Either a tap or Escape must close the help picture, bring the menu buttons back and
		// leave no GUI drawn, after which Escape opens the quit dialog.
		o = Game.Then(close, "wait 0.1");
		Assert.Contains("shown menubuttons", o);
		Assert.Contains("GUI: (nothing)", o);
		Assert.Contains("shown quittexdialgue", Game.Then("key Escape"));
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitDialogAndQuitEndsTheProgram() {
		var o = Game.Play("menu", "wait 0.1", "key Escape");
		Assert.Contains("menu muted", o);
		Assert.Contains("shown quittexdialgue", o);
		Assert.Contains("hidden menubuttons", o);
		Assert.Contains("hidden quittexdialgue", Game.Then("key Escape"));
		// Back closes the reopened dialog, so Find no longer sees it, and Escape reopens it again.
		Game.Then("key Escape", "press backbuttondia");
		Assert.Null(GameObject.Find("quittexdialgue"));
		Assert.Contains("shown quittexdialgue", Game.Then("key Escape"));
		Assert.Contains("quit", Game.Then("press appoff"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayShowsTheActivityIndicatorAndLoadsTheDemo() {
		var o = Game.Play("menu", "wait 0.1", "press play", "wait 0.1");
		// The activity indicator must come on before the demo level loads, and the demo must be
		// the loaded level.
		Assert.True(o.IndexOf("activity indicator on (Large)") < o.IndexOf("level demo loaded"));
		Assert.Equal("demo", Engine.level);
	}
}
