/*
 * Pressing P toggles between a visible, unlocked cursor with mouse look off and a hidden, locked
 * cursor with mouse look on, for this object and its Main Camera child. wantedMode holds the
 * chosen lock state and SetCursorState applies it. At start, a coroutine briefly locks and then
 * unlocks the cursor.
 */
using UnityEngine;
using System.Collections;

public class lockmouse : MonoBehaviour {
	
	private CursorLockMode wantedMode;
	public bool isVisible;

	void Start () {
		StartCoroutine ("Hide");
		isVisible = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P))
		{
			
			if(!isVisible)
			{
				wantedMode = CursorLockMode.None;
				Cursor.visible = true;
				// The child camera's MouseLook is toggled only when this object has one as well.
				if(gameObject.GetComponent<MouseLook>() != null)
				{
					gameObject.GetComponent<MouseLook>().enabled = false;
					transform.Find("Main Camera").gameObject.GetComponent<MouseLook>().enabled = false;
				}
				SetCursorState ();
				isVisible  = true;
				
			}
			else if(isVisible)
			{
				
				wantedMode = CursorLockMode.Locked;
				Cursor.visible = false;
				if(gameObject.GetComponent<MouseLook>() != null)
				{
					gameObject.GetComponent<MouseLook>().enabled = true;
					transform.Find("Main Camera").gameObject.GetComponent<MouseLook>().enabled = true;
				}
				SetCursorState ();
				isVisible = false;
			}
		}
	}
	/// <summary>
	/// Finishes unlocked and hidden, which matches isVisible being false so the first P press shows
	/// the cursor.
	/// </summary>
	IEnumerator Hide () {
		// Set the wanted cursor state
		Cursor.lockState = wantedMode = CursorLockMode.None;
		Cursor.visible = false;
		// Wait for a bit to work around Screen.lockCursor issue
		// http://forum.unity3d.com/threads/101868-Cannot-grab-and-ungrab-the-mouse-twice-by-script-Mac-only
		yield return new WaitForSeconds (0.01f);
		
		// Set the cursor state immediately
		Cursor.lockState = wantedMode = CursorLockMode.Locked;
		Cursor.visible = true;
		yield return new WaitForSeconds (0.01f);
		
		// Set the cursor state immediately
		Cursor.lockState = wantedMode = CursorLockMode.None;
		Cursor.visible = false;
		
	}
	void SetCursorState ()
	{
		Cursor.lockState = wantedMode;
	}
}
