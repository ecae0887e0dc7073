/*
 * Pressing R once a transition has finished starts a zoom out or back in lasting limitZ frames,
 * changing both cameras' field of view by one degree per frame and stepping blur every sixth
 * frame.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class zoom : MonoBehaviour {
	public bool stateL;
	public int limitZ;
	public int counter;
	public Camera mainCamera;
	public Camera snifferCamera;
	public Blur blurMe;
	// Use this for initialization
	void Start () {
		stateL = false;
		counter = limitZ;
		blurMe = mainCamera.GetComponent<Blur>();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp("r") && counter == limitZ) //counter to increment
		{
			if(stateL == false)
			{
				stateL = true;
				counter = 0;
			}
			else if(stateL == true)
			{
				stateL = false;
				counter = 0;
			}
		}

		if (stateL && counter != limitZ){
			mainCamera.fieldOfView++;
			snifferCamera.fieldOfView++;
			counter++;
			// With limitZ 30, zooming out widens by 30 degrees and adds 5 blur iterations.
			if(counter%6 == 0){
				blurMe.enabled = true;
				blurMe.iterations++;
			}
		}
		else if (!stateL && counter != limitZ) {
			mainCamera.fieldOfView--;
			snifferCamera.fieldOfView--;
			counter++;
			if(counter%6 == 0){
				blurMe.iterations--;
				if(blurMe.iterations == 0){
					blurMe.enabled = false;
				}
			}
		}
	}
}
