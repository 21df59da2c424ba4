using UnityEngine;

public class FollowPosition : MonoBehaviour {
	public Transform target;
	public Vector3 offet = new Vector3(0,0,0);
	private Transform tra;
	// Use this for initialization
	void Start () {
		tra = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Takes the target's x and y but keeps this object's own z, then adds the offset.
		tra.position = new Vector3(target.position.x,target.position.y,tra.position.z) + offet;
	}
}
