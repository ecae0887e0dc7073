/*
 * Rocks this object by stepping rate by toMove each frame, reversing once it passes 30 or -30.
 */
using UnityEngine;

public class IdleMovement : MonoBehaviour {
	public object toothBrush;
	public float rate;
	public float toMove;
	public bool whichWay;
	public bool zOrY;
	public bool xOrNot;
	public Transform brushTrans;
	// Use this for initialization
	void Start () {
		rate = 30f;
		whichWay = true;
		brushTrans = this.gameObject.GetComponent<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {	
		if (whichWay) {
			if (rate <= 30f)
					rate = rate + toMove;
			else
					whichWay = false;
		}
		else {
			if (rate >= -30f)
					rate = rate - toMove;
			else
					whichWay = true;
		}
		// zOrY picks the z axis, otherwise xOrNot picks x, else y; the other two angles are reset
		// to zero.
		if (zOrY) {
			this.transform.localEulerAngles = Vector3.forward * rate;
		}
		else if (xOrNot)
			this.transform.localEulerAngles = Vector3.right * rate; else
			this.transform.localEulerAngles = Vector3.up * rate;

	}
}
