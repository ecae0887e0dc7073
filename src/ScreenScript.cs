using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the TV channel list and index; two buttonScript instances drive channel changes through
/// staticDelay.
/// </summary>
public class ScreenScript : MonoBehaviour {
	public Texture[] tvShows; //we could make more tv shows show up on an array that lets us access to change TVs.
	public Texture estatic;
	public GameObject tvScreen;
	public Renderer thisRender;
	public int indexOf;
	public buttonScript buttonUp;
	public buttonScript buttonDown;
	// Use this for initialization
	void Start () {
		thisRender = tvScreen.GetComponent<Renderer>();
		thisRender.material.mainTexture = tvShows [0];
		indexOf = 0;
	}
	
	// Update is called once per frame
	void Update () {


	}

	public IEnumerator staticDelay ()
	{
		
		// Static shows for two seconds before the button flags are read, so whichever is still set
		// at that point decides the direction.
		thisRender.material.mainTexture = estatic;
		yield return new WaitForSeconds (2f);
		
		// Down wins when both flags are set, and both are cleared so the next press starts fresh.
		if (buttonDown.isPressed) {
			
			buttonDown.changeChannel();
			buttonUp.isPressed = false;
			buttonDown.isPressed = false;
			
		} else if (buttonUp.isPressed) {
			buttonUp.changeChannel();
			buttonUp.isPressed = false;
			buttonDown.isPressed = false;
		}
		yield return new WaitForSeconds (2f);
	}

	public void changeRender (int indexToChange)
		{
			thisRender.material.mainTexture = tvShows [indexToChange];
		}
}
