/*
 * Clicking a collider tagged button marks this button pressed and starts the screen's delay
 * coroutine, which later calls changeChannel to step the screen's index forward or back through
 * its shows with wraparound.
 */
using UnityEngine;

public class buttonScript : MonoBehaviour {
	public Collider buttonToPress;
	public bool orientation;
	public bool isPressed;
	public ScreenScript tvScript;
	// Use this for initialization
	void Start () {
		buttonToPress = GetComponent<BoxCollider>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown ()
	{
		if (buttonToPress.tag == "button") {
			isPressed = true;
			tvScript.StartCoroutine(tvScript.staticDelay());
		}
	}


	public void changeChannel ()
	{
		if (orientation == true) {
			// With three shows at index 2, it becomes -1 so the increment gives 0.
			if (tvScript.indexOf + 1 > tvScript.tvShows.Length - 1) {
				tvScript.indexOf = -1;
			}
			tvScript.indexOf = tvScript.indexOf + 1;
			tvScript.changeRender (tvScript.indexOf);
		} else if (orientation == false) {
			if (tvScript.indexOf - 1 < 0) {
				tvScript.indexOf = tvScript.tvShows.Length;
			}
			tvScript.indexOf = tvScript.indexOf - 1;
			tvScript.changeRender (tvScript.indexOf);
		}
	}
}
