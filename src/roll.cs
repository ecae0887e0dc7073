/*
 * Spins this object about its local x axis by speed degrees every frame.
 */
using UnityEngine;

public class roll : MonoBehaviour {
	public int speed;
	void Update () {
		transform.Rotate(Vector3.right*speed);
	}
}
