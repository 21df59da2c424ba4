using UnityEngine;

/// <summary>
/// Eases a marker toward the current track's slot, e.g. level 3 with unit 0.1 targets startBar +
/// 0.2.
/// </summary>
public class SideBar : MonoBehaviour {

    public float startBar;
    public SelectSideCtrl selectCtrl;
    public float unit = 0.10f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Lerp(transform.position,
            new Vector3(transform.position.x, startBar + unit * (selectCtrl.nowtarget.GetComponent<SideButton>().level - 1), transform.position.z),
                10 * Time.deltaTime);
	}
}
