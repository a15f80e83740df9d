/*
 * Each test lays out a scene through Program.Start and drives it with Program.Run, capturing what
 * the stubs print on the console, then reads object state through the Find, Flag and Text helpers.
 * The scene list, PlayerPrefs, Input and GUI.drawn are static and shared, so the tests run one at
 * a time and each Open rebuilds the scene and clears PlayerPrefs. Screen pixels in commands are
 * turned into world units by Camera.ScreenToWorldPoint at 10/674 units a pixel, centred on (197.5,
 * 337).
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job, each laying out its scene as the example does and driving it with its typed
/// commands; then the rules that the jobs rest on. Pixels are from the top-left, as in the README.
/// </summary>
public class JobTests {

	/// <summary>
	/// Starts the example with these arguments and fresh PlayerPrefs, and runs the commands.
	/// </summary>
	static string Open (string args, params string[] commands) {
		// PlayerPrefs is a static dictionary that outlives a test; clearing it first makes every
		// key read 0 again.
		PlayerPrefs.DeleteAll ();
		// "Menu --old-menu" splits into two arguments: the flag, and the scene name.
		Program.Start (args.Split (' '));
		return Run (commands);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	static string Run (params string[] commands) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// Android calls, PlayOneShot, OpenURL, logged exceptions and show all print here, so the
		// string returned holds them.
		Console.SetOut (output);
		foreach (string command in commands) {
			Program.Run (command);
		}
		Console.SetOut (console);
		return output.ToString ();
	}

	static T Find<T> (string name) where T : Component {
		// GameObject.Find only sees active objects of the current scene.
		return GameObject.Find (name).GetComponent<T> ();
	}

	static int Flag (string name) {
		// The Animator stub reads an unset parameter as 0, the same as one set to 0.
		return Find<Animator> (name).GetInteger ("flagNum");
	}

	static string Text () {
		return Find<TextMesh> ("MessageText").text;
	}

	[Fact]
	public void ClockSceneOpens () {
		string shown = Open ("Live2DMain", "wait 30", "show");
		Assert.Equal (-5f, GameObject.Find ("ChangeSceneScreen").transform.localPosition.x);
		Assert.Equal (-0.5f, GameObject.Find ("Live2DModel1(Clone)").transform.localPosition.y);
		Assert.Equal ("STAY", Find<UIMain> ("UIController").charaStatus);
		Assert.Contains ("Button (27, 537, 150, 65)", shown);
		Assert.Contains ("Button (217, 537, 150, 65)", shown);
		shown = Open ("Live2DMain", "wait 3", "drag 197 270", "wait 2", "show");
		// Load clears the scene list, so the second run holds only its own clone.
		Assert.Single (shown.Split ('\n'), line => line.StartsWith ("Live2DModel1(Clone)"));
	}

	[Fact]
	public void MenuButtonSlidesBackThenLoadsMenu () {
		// The tap becomes Input.Tap(102, 104); GUI.Button turns y back to 570, inside the rect
		// (27, 537, 150, 65).
		Open ("Live2DMain", "wait 30", "tap 102 570", "wait 10");
		// Precision 1 compares after rounding to one decimal place.
		Assert.Equal (-3f, GameObject.Find ("ChangeSceneScreen").transform.localPosition.x, 1);
		Run ("wait 20");
		Assert.NotNull (GameObject.Find ("UIMenu"));
		Assert.Null (GameObject.Find ("UIController"));
	}

	[Fact]
	public void ShareSendsTimeAndScreenshotUntilTheNextTouch () {
		string output = Open ("Live2DMain", "wait 30", "tap 292 570");
		Assert.Matches ("putExtra\\(android.intent.extra.TEXT, .*\\d\\d時\\d\\d分", output);
		Assert.Contains ("putExtra(android.intent.extra.STREAM, android.net.Uri.parse(file://", output);
		Assert.Contains ("startActivity(android.content.Intent)", output);
		Run ("wait 10");
		Assert.Equal (1, Flag ("TwitterScreen"));
		Assert.False (Find<UIMain> ("UIController").guiFlag);
		// World point (-2.63, 0.55) lies under no collider and no button.
		Run ("tap 20 300");
		Assert.Equal (0, Flag ("TwitterScreen"));
		Assert.True (Find<UIMain> ("UIController").guiFlag);
	}

	[Fact]
	public void TapAnimatesForTwentyOneFrames () {
		// World y is (580 - 337) × 10/674 ≈ 3.61, inside Clock's box from 3.0 to 4.2, so
		// OverlapPoint hits it and OnMouseDown is sent.
		Open ("Live2DMain", "wait 30", "tap 197 94", "wait 19");
		Assert.Equal (2, Flag ("Clock"));
		Run ("wait 1");
		Assert.Equal (1, Flag ("Clock"));
	}

	[Fact]
	public void DragPointerSetsHeadBustAndStay () {
		// World point ≈ (-0.01, 0.99) puts the pointer inside PointHead (y 0.6 to 1.4); drag 197
		// 337 maps to y 0, PointBust.
		Open ("Live2DMain", "wait 30", "drag 197 270");
		Assert.Equal ("HEAD", Find<UIMain> ("UIController").charaStatus);
		Run ("drag 20 300");
		Assert.Equal ("STAY", Find<UIMain> ("UIController").charaStatus);
		Run ("drag 197 337");
		Assert.Equal ("BUST", Find<UIMain> ("UIController").charaStatus);
	}

	[Fact]
	public void BubbleRevealsACharacterAtATime () {
		Open ("Live2DMain", "wait 16");
		Assert.Equal ("t", Text ());
		Run ("wait 6");
		Assert.Equal ("te", Text ());
	}

	[Fact]
	public void LogMessageIsDrawnAsARedLabel () {
		Open ("Live2DMain", "wait 1");
		Find<Log> ("Log").LogMessage ("hello");
		Assert.Contains ("Label (0, 0, 500, 500) \"hello\" RGBA(1, 0, 0, 1)", Run ("wait 1", "show"));
	}

	[Fact]
	public void MenuStoresTheCharacterAndReturnsToTheClock () {
		Open ("Menu", "wait 30");
		Assert.Equal (5f, GameObject.Find ("ChangeSceneScreen").transform.localPosition.x);
		// These map to about (-1.8, 2.0), (0, 0) and (0, -1.5), the centres of menuCharBtn1,
		// menuCharBtn4 and menuOnseiText2.
		string output = Run ("tap 76 202", "tap 197 337", "tap 197 438");
		Assert.Equal (1, PlayerPrefs.GetInt ("CharNum"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CharNum2"));
		Assert.Equal (new[] { 1, 0, 0, 1 }, new[] { Flag ("menuCharBtn1"), Flag ("menuCharBtn2"), Flag ("menuCharBtn3"), Flag ("menuCharBtn4") });
		Assert.Matches ("PlayOneShot se(0[1-9]|10)", output);
		Assert.Contains ("OpenURL http://voice-credits.example/happy/", output);
		Run ("tap 197 570", "wait 30", "wait 2");
		Assert.NotNull (GameObject.Find ("Live2DModel3(Clone)"));
	}

	[Fact]
	public void OldMenuShowsReturnOnceTheCoverIsInAndLoadsTheClock () {
		Open ("Menu --old-menu", "wait 26");
		Assert.False (Find<_UIMenu> ("UIMenu").guiFlag);
		Run ("wait 1");
		Assert.Equal (5f, GameObject.Find ("ChangeSceneScreen").transform.localPosition.x);
		Assert.True (Find<_UIMenu> ("UIMenu").guiFlag);
		Run ("tap 197 570", "wait 30");
		Assert.NotNull (GameObject.Find ("UIController"));
	}

	[Fact]
	public void ClockSpawnsModelTwoForCharNumThree () {
		Open ("Live2DMain");
		// No frame has run yet, so no script's Start has read the setting.
		PlayerPrefs.SetInt ("CharNum", 3);
		Run ("wait 2");
		Assert.NotNull (GameObject.Find ("Live2DModel2(Clone)"));
	}

	[Fact]
	public void MenuDefaultsToCharacterTwoAndFlipsOption () {
		Open ("Menu", "wait 30");
		Assert.Equal (2, PlayerPrefs.GetInt ("CharNum"));
		Assert.Equal (1, Flag ("menuCharBtn2"));
		Run ("tap 197 337");
		Assert.Equal (1, Flag ("menuCharBtn4"));
		Run ("tap 197 337");
		Assert.Equal (0, PlayerPrefs.GetInt ("CharNum2"));
		Assert.Equal (0, Flag ("menuCharBtn4"));
	}

	[Fact]
	public void TapsWaitTheirTurnAndCharactorSetsNoAnimator () {
		// World y ≈ -1.60 hits Charactor; the second tap in the same command list is then checked
		// against Clock.
		string output = Open ("Live2DMain", "wait 30", "tap 197 445", "tap 197 94");
		Assert.Contains ("Charactor Hit!", output);
		Assert.DoesNotContain ("Exception", output);
		Assert.Equal (0, Flag ("Clock"));
		Run ("wait 20", "tap 197 94");
		Assert.Equal (2, Flag ("Clock"));
	}

	[Fact]
	public void BustIsKeptAndReleaseFromHeadSetsStay () {
		Open ("Live2DMain", "wait 30", "drag 197 270", "release");
		Assert.Equal ("STAY", Find<UIMain> ("UIController").charaStatus);
		Run ("drag 197 337", "drag 20 300", "drag 197 270", "release");
		Assert.Equal ("BUST", Find<UIMain> ("UIController").charaStatus);
	}

	[Fact]
	public void BubbleBreaksLinesOfTwelve () {
		Open ("Live2DMain");
		GameObject bubble = GameObject.Find ("Fukidashi");
		// Inactive objects are left out of the frame's script list, so the bubble's scripts
		// neither start nor update during the next wait.
		bubble.SetActive (false);
		Run ("wait 1");
		Find<UIMain> ("UIController").fukidashiText = "abcdefghijklmnopqrstuvwxyz0123";
		bubble.SetActive (true);
		Run ("wait 200");
		// Thirty characters give lines of 12, 12 and 6.
		Assert.Equal ("abcdefghijkl\nmnopqrstuvwx\nyz0123", Text ());
	}

	[Fact]
	public void TapOnBubbleShowsAllAtTheNextRevealStep () {
		// World y ≈ 2.20 falls inside Fukidashi's box.
		Open ("Live2DMain", "wait 16", "tap 197 189");
		Assert.Equal ("t", Text ());
		Run ("wait 1");
		Assert.Equal ("test", Text ());
	}
}
