using UnityEngine;

public class CameraMover : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Follows target x and y every frame and keeps its own z depth.
		transform.position = new Vector3(target.position.x,target.position.y,transform.position.z);
	}
}
