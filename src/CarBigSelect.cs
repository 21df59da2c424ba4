/*
 * Show hides the unlock object by scaling it to zero, and Hide restores it to full size.
 */
using UnityEngine;

public class CarBigSelect : MonoBehaviour {

	public GameObject unlock;
	public int id = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Show()
	{
		unlock.transform.localScale = new Vector3(0,0 ,0 );
	}
	public void Hide()
	{
		unlock.transform.localScale = new Vector3(1,1 ,1 );
	}
}
