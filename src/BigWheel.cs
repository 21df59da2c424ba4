using UnityEngine;

/// <summary>
/// Holds a car reference only; Start and Update do nothing.
/// </summary>
public class BigWheel : MonoBehaviour {
	public LANVOZACar car;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
