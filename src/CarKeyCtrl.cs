/*
 * Direct driving input. Mouse button 0 or the up arrow drives forward, the down arrow reverses,
 * and the right and left arrows set angleDir to 1 or -1. Each release resets a value only if it
 * still holds that key's direction, so releasing an earlier key does not cancel a later one.
 */
using UnityEngine;

public class CarKeyCtrl : MonoBehaviour {
	public LANVOZACar lanvozaCar;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			lanvozaCar.motoDir = 1;
		}
		if(Input.GetMouseButtonUp(0) && lanvozaCar.motoDir == 1)
		{
			lanvozaCar.motoDir = 0;
		}
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			lanvozaCar.motoDir = 1;
		}
		if(Input.GetKeyUp(KeyCode.UpArrow) && lanvozaCar.motoDir == 1)
		{
			lanvozaCar.motoDir = 0;
		}
		
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			lanvozaCar.motoDir = -1;
		}
		if(Input.GetKeyUp(KeyCode.DownArrow) && lanvozaCar.motoDir == -1)
		{
			lanvozaCar.motoDir = 0;
		}
		
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			lanvozaCar.angleDir = 1;
		}
		if(Input.GetKeyUp(KeyCode.RightArrow) && lanvozaCar.angleDir == 1)
		{
			lanvozaCar.angleDir = 0;
		}
		
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			lanvozaCar.angleDir = -1;
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow) && lanvozaCar.angleDir == -1)
		{
			lanvozaCar.angleDir = 0;
		}
	}
}
