using UnityEngine;

public class CarListMove : MonoBehaviour {
	public SelectSideCtrl target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Eight units per level place the selected car at x = 0; level 3 gives x = -16.
		transform.position = Vector3.Lerp(transform.position , new Vector3(((target.nowtarget.GetComponent<CarSelectButton>().level-1) * -8),0 ,0 ), 5*Time.deltaTime);
	}
}
