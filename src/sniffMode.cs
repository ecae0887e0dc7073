using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Pressing E toggles sniff mode: grayscale on the hand camera, this camera enabled, and the sniff
/// sound played.
/// </summary>
public class sniffMode : MonoBehaviour {
	public Camera handCamera;
	public Grayscale toEnable;
	public Camera sniffCamera;
	public AudioClip sniffSound;
	private AudioSource thisSource;
	// Use this for initialization
	void Start () {
		toEnable = handCamera.GetComponent<Grayscale>();
		sniffCamera = this.GetComponent<Camera> ();
		thisSource = this.GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {
		// Sniff mode -> press E to toggle sniffing
		if (Input.GetKeyUp("e"))
		{
			if(toEnable.enabled == false) {
				toEnable.enabled = true;
				sniffCamera.enabled = true;
				// The sound is not restarted if it is still playing from an earlier toggle.
				if(!thisSource.isPlaying){
					thisSource.clip = sniffSound;
					thisSource.Play();
				}
			}
			else {
				toEnable.enabled = false;
				sniffCamera.enabled = false;
			}
		}
		
	}
}
