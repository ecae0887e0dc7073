// The start: plays the engine's part for one scene. It builds the scene's objects, runs frames at
// 60 a second and reads `wait SECONDS`, `key K` and `click NAME`, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public static class Program {
	/// <summary>
	/// Behaviours that have had their Start; Frame adds to this set, so each one starts only once,
	/// and Build clears it.
	/// </summary>
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	/// <summary>
	/// Frames played since Build. Time.time is worked out from this count, so the first frame is at
	/// 1/60 s and frame 60 is at exactly 1.
	/// </summary>
	static int frames;

	public static void Main () {
		Build ();
		Console.WriteLine (State ());
		// Prints the state after the scene's first frame, then one reply for each input line until
		// the input ends.
		for (string line; (line = Console.ReadLine ()) != null; )
			Console.WriteLine (Command (line));
	}

	// Builds the scene afresh and plays its first frame, so that every component has started.
	public static void Build () {
		// GameObject.all is static. Clearing it, together with started and frames, lets Build run
		// again, as every test does, without Find or Frame seeing objects from an earlier scene.
		GameObject.all.Clear ();
		started.Clear ();
		frames = 0;
		// Both TV scripts get these same three Texture objects and the same static texture.
		Texture[] shows = { new Texture ("news"), new Texture ("cartoons"), new Texture ("weather") };
		Texture estatic = new Texture ("static");

		// State reads the music from this Control AudioSource, not from the Music object.
		// MusicPlaysTheSceneSongLooped expects "theme" there, looped and playing, after Build.
		new GameObject ("Control").AddComponent<AudioSource> ();
		ChangeMusic music = new GameObject ("Music").AddComponent<ChangeMusic> ();
		music.song = new AudioClip ("theme", 90f);
		music.loop = true;

		GameObject player = new GameObject ("Player");
		GameObject mainCamera = new GameObject ("Main Camera");
		// The parent setter also adds the camera to Player's children, so the camera's eulerAngles
		// add onto Player's.
		mainCamera.transform.parent = player.transform;
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<MouseLook> ();
		// Blur and the sniff camera start off; the r and e tests expect the key to switch them on.
		mainCamera.AddComponent<Blur> ().enabled = false;
		Camera handCamera = new GameObject ("Hand Camera").AddComponent<Camera> ();
		handCamera.gameObject.AddComponent<Grayscale> ().enabled = false;
		GameObject sniffCamera = new GameObject ("Sniff Camera");
		sniffCamera.AddComponent<Camera> ().enabled = false;
		sniffCamera.AddComponent<AudioSource> ();
		sniffMode sniffer = sniffCamera.AddComponent<sniffMode> ();
		sniffer.handCamera = handCamera;
		sniffer.sniffSound = new AudioClip ("sniff", 1.5f);
		player.AddComponent<MouseLook> ();
		player.AddComponent<lockmouse> ();
		zoom zoomer = player.AddComponent<zoom> ();
		// Cameras start at field of view 60; the r test expects 90 on both of them after zooming.
		zoomer.limitZ = 30;
		zoomer.mainCamera = mainCamera.GetComponent<Camera> ();
		zoomer.snifferCamera = sniffCamera.GetComponent<Camera> ();

		ScreenScript tv = new GameObject ("TV").AddComponent<ScreenScript> ();
		tv.tvShows = shows;
		tv.estatic = estatic;
		tv.tvScreen = Screen ("TV Screen");
		tv.buttonUp = Clickable ("Button Up", "button").AddComponent<buttonScript> ();
		tv.buttonDown = Clickable ("Button Down", "button").AddComponent<buttonScript> ();
		tv.buttonUp.orientation = true;
		// Both buttons drive the one ScreenScript. Only the up button has orientation set.
		tv.buttonUp.tvScript = tv.buttonDown.tvScript = tv;

		GameObject knob = Clickable ("Old TV Knob", "button");
		changeTv oldTv = knob.AddComponent<changeTv> ();
		// The knob's script is given the knob's own collider.
		oldTv.buttonToPress = knob.GetComponent<BoxCollider> ();
		oldTv.tvShows = shows;
		oldTv.estatic = estatic;
		oldTv.tvScreen = Screen ("Old TV Screen");
		oldTv.orientation = true;

		GameObject door = Clickable ("Door", "isDoor");
		door.AddComponent<rotateOnClick> ().doorToRotate = door;
		new GameObject ("Toothbrush").AddComponent<IdleMovement> ().toMove = 2;
		new GameObject ("Wheel").AddComponent<roll> ().speed = 3;
		new GameObject ("Fan").AddComponent<simpleRotate> ();
		GameObject sprite = new GameObject ("Sprite");
		sprite.AddComponent<Renderer> ();
		sprite.AddComponent<AnimatedTextureExtendedUV> ();
		// Plays the first frame so that every component's Start has run before State is first
		// read.
		Frame ();
	}

	/// <summary>
	/// Gives a new Material with no mainTexture, so State prints an empty name until a script sets
	/// one.
	/// </summary>
	static GameObject Screen (string name) {
		GameObject screen = new GameObject (name);
		screen.AddComponent<Renderer> ();
		return screen;
	}

	static GameObject Clickable (string name, string tag) {
		GameObject clickable = new GameObject (name) { tag = tag };
		clickable.AddComponent<BoxCollider> ();
		return clickable;
	}

	// One frame: the time moves on 1/60 s, components not yet started start, enabled ones update,
	// and coroutines whose wait is over go on.
	public static void Frame () {
		// Dividing the count, rather than adding deltaTime each frame, rounds only once. After n
		// frames the time is n/60.
		Time.time = ++frames / 60f;
		Time.deltaTime = 1 / 60f;
		// The list is gathered before any Start or Update runs. Objects created during this frame
		// therefore start on the next frame, and GameObject.all is never changed while it is being
		// enumerated.
		List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		foreach (GameObject o in GameObject.all)
			behaviours.AddRange (o.GetComponents<MonoBehaviour> ());
		// started.Add is false for a behaviour that has already started. A disabled behaviour is
		// not added, so it starts on the first frame it is enabled.
		foreach (MonoBehaviour b in behaviours)
			if (b.enabled && started.Add (b))
				Call (b, "Start");
		// Every Start of this frame runs before any Update.
		foreach (MonoBehaviour b in behaviours)
			if (b.enabled)
				Call (b, "Update");
		// Coroutines go on even on disabled behaviours.
		foreach (MonoBehaviour b in behaviours)
			b.ResumeCoroutines ();
	}

	static void Call (MonoBehaviour b, string method) {
		// Finds a public or private instance method by name. If there is none, the null check
		// skips it.
		b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
	}

	// Plays one command and returns the state after it, or one line saying why it could not.
	public static string Command (string line) {
		// The limit of 2 keeps names that contain spaces whole: "click Button Up" gives "click"
		// and "Button Up".
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words[1].Trim () : "";
		if (words[0] == "wait" && double.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) {
			// The wait is rounded to whole frames. "wait 0.1" plays 6 frames and "wait 0.05" plays
			// 3; any wait under 1/120 s plays none.
			for (int i = (int) Math.Round (seconds * 60); i > 0; i--)
				Frame ();
		} else if (words[0] == "key" && arg.Length > 0) {
			// A key press takes two frames: the key is down in one frame and up in the next.
			// Lower-casing lets "P" match as well as "p".
			Input.keyDown = arg.ToLower ();
			Frame ();
			Input.keyDown = null;
			Input.keyUp = arg.ToLower ();
			Frame ();
			Input.keyUp = null;
		} else if (words[0] == "click" && GameObject.Find (arg) != null) {
			// OnMouseDown goes to every enabled behaviour on the object, then one frame plays.
			foreach (MonoBehaviour b in GameObject.Find (arg).GetComponents<MonoBehaviour> ())
				if (b.enabled)
					Call (b, "OnMouseDown");
			Frame ();
		} else if (words[0] == "click") {
			// An unknown name plays no frame.
			return "no object named " + arg;
		} else {
			return "can't read: " + line;
		}
		return State ();
	}

	public static string State () {
		AudioSource music = Get<AudioSource> ("Control");
		Material sprite = Get<Renderer> ("Sprite").material;
		Camera mainCamera = Get<Camera> ("Main Camera");
		Blur blur = Get<Blur> ("Main Camera");
		Camera sniffCamera = Get<Camera> ("Sniff Camera");
		return string.Join ("\n",
			"time: " + Time.time.ToString ("0.00", CultureInfo.InvariantCulture),
			$"Control: clip {music.clip?.name}, loop {OnOff (music.loop)}, {Playing (music)}",
			"TV Screen: " + Get<Renderer> ("TV Screen").material.mainTexture?.name,
			"Old TV Screen: " + Get<Renderer> ("Old TV Screen").material.mainTexture?.name,
			"Door: " + Angles ("Door"),
			"Toothbrush: " + Angles ("Toothbrush"),
			"Wheel: " + Angles ("Wheel"),
			"Fan: " + Angles ("Fan"),
			$"Sprite: offset {Pair (sprite.GetTextureOffset ("_MainTex"))}, scale {Pair (sprite.GetTextureScale ("_MainTex"))}",
			$"Player: cursor {Cursor.lockState}, {(Cursor.visible ? "visible" : "hidden")}, mouse look {OnOff (Get<MouseLook> ("Player").enabled)}",
			$"Main Camera: mouse look {OnOff (Get<MouseLook> ("Main Camera").enabled)}, field of view {mainCamera.fieldOfView}, blur {OnOff (blur.enabled)} at {blur.iterations}",
			"Hand Camera: grayscale " + OnOff (Get<Grayscale> ("Hand Camera").enabled),
			$"Sniff Camera: camera {OnOff (sniffCamera.enabled)}, field of view {sniffCamera.fieldOfView}, sound {Playing (Get<AudioSource> ("Sniff Camera"))}");
	}

	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	static string OnOff (bool on) => on ? "on" : "off";

	static string Playing (AudioSource source) => source.isPlaying ? "playing" : "stopped";

	static string Angles (string name) {
		Vector3 angles = GameObject.Find (name).transform.eulerAngles;
		// Shows the world angles in 0..360 to one decimal place, so a swing of -32 prints as 328.
		return FormattableString.Invariant ($"({angles.x:0.#}, {angles.y:0.#}, {angles.z:0.#})");
	}

	static string Pair (Vector2 v) => FormattableString.Invariant ($"({v.x:0.##}, {v.y:0.##})");
}
