/*
 * Rotates the object about z each frame toward its target. The angle to the (-1,0) direction is
 * subtracted from offet when the target is higher and added when it is lower.
 */
using UnityEngine;

public class LookTarget : MonoBehaviour {
	
	private Transform tra;
	public Transform target;
	public float offet = 6;
	// Use this for initialization
	void Start () {
		tra = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(target.position.y > tra.position.y)
		{
			tra.rotation = Quaternion.Euler(0,0,offet - Vector2.Angle(-tra.position+target.position,new Vector2(-1,0)));
		}		
		else
		{
			tra.rotation = Quaternion.Euler(0,0,offet + Vector2.Angle(-tra.position+target.position,new Vector2(-1,0)));
		}
	}
}
