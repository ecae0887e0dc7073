/*
 * Each click on a door-tagged target sets the angle to head for, alternating between finishV and
 * startV, and Update then eases the door's Euler angles toward it.
 */
using UnityEngine;

public class rotateOnClick : MonoBehaviour {
	public Collider toClick;
	public GameObject doorToRotate;
	public bool whatWay;
	public  bool canRotate;
	public Vector3 startV = new Vector3 (0, 0, 0);
	public Vector3 finishV = new Vector3 (0, 90f, 0);
	public Vector3 vectorToTarget;
	// Use this for initialization
	void Start () {
		toClick = doorToRotate.GetComponent<BoxCollider>();
		whatWay = true;
		canRotate = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (canRotate == true) {
			// Lerp by Time.deltaTime covers a frame-sized fraction of the remaining gap, so the
			// door slows as it nears the target.
			doorToRotate.transform.eulerAngles = Vector3.Lerp (doorToRotate.transform.eulerAngles, vectorToTarget, Time.deltaTime);
		}
	}

	void Rotate()
	{
		if (whatWay)
			doorToRotate.transform.Rotate (Vector3.up * 10);
		else if (!whatWay)
			doorToRotate.transform.Rotate (Vector3.down * 10);

	}

	void OnMouseDown()
	{
			if (doorToRotate.tag == "isDoor")
		    {
				if (whatWay) { //0 to 90 ==  true
					vectorToTarget = finishV;
					
				} else if (!whatWay) { //90 to 0 == false
					vectorToTarget = startV;
				}
				whatWay = !whatWay;
				canRotate = true;
	    	}
	}
}
