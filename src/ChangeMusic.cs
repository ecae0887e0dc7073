/*
 * On start, makes the AudioSource on the object named Control play this song, looping as chosen.
 */
using UnityEngine;

public class ChangeMusic : MonoBehaviour {
	public AudioClip song;
	public bool loop;
	private AudioSource controlSource;
	// Use this for initialization
	void Start () {
		controlSource = GameObject.Find("Control").GetComponent<AudioSource>();
		controlSource.clip = song;
		controlSource.loop = loop;
		controlSource.Play ();

	}
	
}
