using UnityEngine;

/// <summary>
/// Turns the object one degree per frame around its up axis.
/// </summary>
public class simpleRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Rotate (Vector3.up);
	}
}
