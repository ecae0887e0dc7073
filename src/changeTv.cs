using UnityEngine;
using System.Collections;

/// <summary>
/// A self-contained channel changer: clicking shows static for two seconds, then steps one channel
/// up or down.
/// </summary>
public class changeTv : MonoBehaviour {
	public Texture[] tvShows; //we could make more tv shows show up on an array that lets us access to change TVs.
	public Texture estatic;
	public Collider buttonToPress;
	public bool orientation;
	public GameObject tvScreen;
	public Renderer thisRender;
	public int indexOf;

	// Use this for initialization
	void Start () {
		thisRender = tvScreen.GetComponent<Renderer>();
		thisRender.material.mainTexture = tvShows [0];
		indexOf = 0;
	}
	
	// Update is called once per frame
	void Update () {


	}

	void OnMouseDown ()
	{
		if (buttonToPress.tag == "button") {
			StartCoroutine (staticDelay ());
		}
	}
	
	IEnumerator staticDelay ()
	{

		thisRender.material.mainTexture = estatic;
		yield return new WaitForSeconds (2f);

		if (orientation == true) {
			// Stepping past the last show wraps to -1 so the increment lands on 0.
			if (indexOf + 1 > tvShows.Length - 1) {
				indexOf = -1;
			}
			indexOf = indexOf + 1;
			thisRender.material.mainTexture = tvShows [indexOf];

		} else if (orientation == false) {
			if (indexOf - 1 < 0) {
				// Stepping below 0 wraps to Length so the decrement lands on the last show.
				indexOf = tvShows.Length;
				Debug.Log ("Hello?");
			}
			indexOf = indexOf - 1;
			thisRender.material.mainTexture = tvShows [indexOf];
		}
	}


}
