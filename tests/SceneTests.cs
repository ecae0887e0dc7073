// One test for each thing the scene does, each through the example's own scene and commands, then
// the rules those rest on. The engine's state is static, so the tests of this one class run in turn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SceneTests {
	/// <summary>
	/// Returns the first component of type T on the object with that name.
	/// </summary>
	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	static string Shows (string screen) => Get<Renderer> (screen).material.mainTexture.name;

	static Vector3 Angles (string name) => GameObject.Find (name).transform.eulerAngles;

	/// <summary>
	/// Command's returned state is thrown away; the tests read the objects directly.
	/// </summary>
	static void Run (params string[] commands) {
		foreach (string command in commands)
			Program.Command (command);
	}

	[Fact]
	public void ButtonUpShowsStaticThenTheNextShow () {
		Program.Build ();
		// 1.9 s is 114 frames and 0.2 s more brings it to 126. The show therefore changes between
		// 1.9 s and 2.1 s after the click.
		Run ("click Button Up", "wait 1.9");
		Assert.Equal ("static", Shows ("TV Screen"));
		Run ("wait 0.2");
		Assert.Equal ("cartoons", Shows ("TV Screen"));
	}

	[Fact]
	public void ButtonsWrapAndDownWinsWhenBothArePressed () {
		Program.Build ();
		// From "news", pressing down wraps to the last show, "weather", and pressing up from there
		// wraps back to "news".
		Run ("click Button Down", "wait 2.1");
		Assert.Equal ("weather", Shows ("TV Screen"));
		Run ("click Button Up", "wait 2.1");
		Assert.Equal ("news", Shows ("TV Screen"));
		// Up and down are clicked one frame apart. The test expects the down press to decide the
		// show and neither button to stay pressed.
		Run ("click Button Up", "click Button Down", "wait 2.1");
		Assert.Equal ("weather", Shows ("TV Screen"));
		Assert.False (Get<buttonScript> ("Button Up").isPressed || Get<buttonScript> ("Button Down").isPressed);
	}

	[Fact]
	public void KnobShowsStaticThenTheNextShow () {
		Program.Build ();
		// The click plays one frame, and static is already showing after it.
		Run ("click Old TV Knob");
		Assert.Equal ("static", Shows ("Old TV Screen"));
		Run ("wait 2.1");
		Assert.Equal ("cartoons", Shows ("Old TV Screen"));
	}

	[Fact]
	public void KnobTurnedDownWrapsToTheLastShow () {
		Program.Build ();
		Get<changeTv> ("Old TV Knob").orientation = false;
		Run ("click Old TV Knob", "wait 2.1");
		Assert.Equal ("weather", Shows ("Old TV Screen"));
	}

	[Fact]
	public void ClicksOnObjectsWithoutTheirTagDoNothing () {
		Program.Build ();
		// With their tags removed, all three clicks must change nothing, not even the door's y,
		// which stays exactly 0.
		foreach (string name in new[] { "Button Up", "Old TV Knob", "Door" })
			GameObject.Find (name).tag = "Untagged";
		Run ("click Button Up", "click Old TV Knob", "click Door", "wait 2.1");
		Assert.Equal ("news", Shows ("TV Screen"));
		Assert.Equal ("news", Shows ("Old TV Screen"));
		Assert.Equal (0f, Angles ("Door").y);
	}

	[Fact]
	public void DoorOpensOnAClickAndClosesOnTheNext () {
		Program.Build ();
		Run ("click Door", "wait 3");
		float open = Angles ("Door").y;
		Assert.InRange (open, 80f, 90f);
		Run ("click Door", "wait 1");
		// After the second click, one second must bring the door below half of its open angle
		// without it reaching fully shut.
		Assert.InRange (Angles ("Door").y, 1f, open / 2);
	}

	[Fact]
	public void MusicPlaysTheSceneSongLooped () {
		Program.Build ();
		AudioSource control = Get<AudioSource> ("Control");
		Assert.Equal ("theme", control.clip.name);
		Assert.True (control.loop && control.isPlaying);
	}

	[Fact]
	public void SpriteMovesOneCellAtTheFrameRateAndWraps () {
		Program.Build ();
		Material sprite = Get<Renderer> ("Sprite").material;
		// Build's frame plus 6 gives 7 frames. The further 0.3 s brings the x offset back to 0.
		Run ("wait 0.1");
		Assert.Equal (new Vector2 (0.25f, 0.75f), sprite.GetTextureOffset ("_MainTex"));
		Assert.Equal (new Vector2 (0.25f, 0.25f), sprite.GetTextureScale ("_MainTex"));
		Run ("wait 0.3");
		Assert.Equal (new Vector2 (0f, 0.75f), sprite.GetTextureOffset ("_MainTex"));
	}

	[Fact]
	public void SpriteRowAndColumnMoveTheOffset () {
		Program.Build ();
		AnimatedTextureExtendedUV animation = Get<AnimatedTextureExtendedUV> ("Sprite");
		animation.rowNumber = 1;
		animation.colNumber = 1;
		// Setting row and column to 1 moves the offset from (0.25, 0.75) to (0.5, 0.5).
		Run ("wait 0.1");
		Assert.Equal (new Vector2 (0.5f, 0.5f), Get<Renderer> ("Sprite").material.GetTextureOffset ("_MainTex"));
	}

	[Fact]
	public void ToothbrushSwingsAroundY () {
		Program.Build ();
		// This is Build's frame plus 3 frames. The same count holds for the wheel and fan tests.
		Run ("wait 0.05");
		Assert.Equal (new Vector3 (0, 28, 0), Angles ("Toothbrush"));
	}

	[Fact]
	public void SwingTurnsBackAtItsBounds () {
		Program.Build ();
		List<float> swing = new List<float> ();
		for (int i = 0; i < 120; i++) {
			Program.Frame ();
			// The 120 frames are 2 s. Mapping each angle into -180..180 makes 328 read as -32, so
			// the bounds can be compared as ±32.
			swing.Add ((Angles ("Toothbrush").y + 180) % 360 - 180);
		}
		Assert.Equal (-32f, swing.Min ());
		Assert.Equal (32f, swing.Max ());
	}

	[Fact]
	public void SwingAxisPrefersZThenX () {
		Program.Build ();
		IdleMovement swing = Get<IdleMovement> ("Toothbrush");
		// With both flags set, the swing goes around z; with only xOrNot left, it goes around x.
		swing.zOrY = swing.xOrNot = true;
		Program.Frame ();
		Assert.Equal (new Vector3 (0, 0, 32), Angles ("Toothbrush"));
		swing.zOrY = false;
		Program.Frame ();
		Assert.Equal (new Vector3 (30, 0, 0), Angles ("Toothbrush"));
	}

	[Fact]
	public void PFreesTheCursorAndPAgainLocksIt () {
		Program.Build ();
		// Waiting lets lockmouse's Start hide the cursor before p is pressed.
		Run ("wait 0.1");
		Assert.False (Cursor.visible);
		Run ("key p");
		Assert.True (Cursor.visible && Cursor.lockState == CursorLockMode.None);
		Assert.False (Get<MouseLook> ("Player").enabled || Get<MouseLook> ("Main Camera").enabled);
		Run ("key p");
		Assert.True (!Cursor.visible && Cursor.lockState == CursorLockMode.Locked);
		Assert.True (Get<MouseLook> ("Player").enabled && Get<MouseLook> ("Main Camera").enabled);
	}

	[Fact]
	public void PFreesTheCursorWithoutMouseLook () {
		Program.Build ();
		// A lockmouse on an object without MouseLook must still free the cursor.
		Get<lockmouse> ("Player").enabled = false;
		new GameObject ("Pointer").AddComponent<lockmouse> ();
		Run ("wait 0.1", "key p");
		Assert.True (Cursor.visible && Cursor.lockState == CursorLockMode.None);
	}

	[Fact]
	public void WheelRollsAroundX () {
		Program.Build ();
		Run ("wait 0.05");
		Assert.Equal (new Vector3 (12, 0, 0), Angles ("Wheel"));
	}

	[Fact]
	public void FanSpinsAroundY () {
		Program.Build ();
		Run ("wait 0.05");
		Assert.Equal (new Vector3 (0, 4, 0), Angles ("Fan"));
	}

	[Fact]
	public void ETurnsSniffModeOnAndOff () {
		Program.Build ();
		Run ("key e");
		Assert.True (Get<Grayscale> ("Hand Camera").enabled && Get<Camera> ("Sniff Camera").enabled);
		AudioSource sound = Get<AudioSource> ("Sniff Camera");
		Assert.True (sound.isPlaying && sound.clip.name == "sniff");
		Run ("key e");
		Assert.False (Get<Grayscale> ("Hand Camera").enabled || Get<Camera> ("Sniff Camera").enabled);
	}

	[Fact]
	public void SniffSoundIsNotRestartedWhilePlaying () {
		Program.Build ();
		// The sniff clip lasts 1.5 s. The second e pair comes at about 0.6 s and the test ends at
		// about 1.6 s. A sound restarted by the third e would still be playing at the end; only
		// the first sound, which is over, leaves isPlaying false.
		Run ("key e", "wait 0.5", "key e", "key e", "wait 1");
		Assert.False (Get<AudioSource> ("Sniff Camera").isPlaying);
	}

	[Fact]
	public void RWidensBothCamerasWithBlur () {
		Program.Build ();
		Run ("key r", "wait 1");
		Assert.Equal (90f, Get<Camera> ("Main Camera").fieldOfView);
		Assert.Equal (90f, Get<Camera> ("Sniff Camera").fieldOfView);
		Blur blur = Get<Blur> ("Main Camera");
		Assert.True (blur.enabled && blur.iterations == 5);
	}

	[Fact]
	public void RIsIgnoredWhileZoomingAndZoomsBack () {
		Program.Build ();
		// The second r arrives while the zoom is still running. The field of view still reaching
		// 90 shows that the second r was ignored.
		Run ("key r", "key r", "wait 1");
		Assert.Equal (90f, Get<Camera> ("Main Camera").fieldOfView);
		Blur blur = Get<Blur> ("Main Camera");
		// A quarter second into zooming back, the blur is on at 3 iterations. After that it ends
		// off with 0 iterations at field of view 60.
		Run ("key r", "wait 0.25");
		Assert.True (blur.enabled && blur.iterations == 3);
		Run ("wait 1");
		Assert.Equal (60f, Get<Camera> ("Sniff Camera").fieldOfView);
		Assert.True (!blur.enabled && blur.iterations == 0);
	}
}
