/*
 * Copies the wheel transform's rotation onto this object every frame.
 */
using UnityEngine;

public class SingleWheel : MonoBehaviour {

    public Transform wheel;
    

    void Start () {
	
	}
	
	
	void Update () {
        transform.rotation = wheel.transform.rotation;
	}
}
