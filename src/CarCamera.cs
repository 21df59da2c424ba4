/*
 * Zooms and shifts the camera according to how fast it moves. SpeedInfo samples the speed every
 * 0.1 s. Update eases the zoom and local position toward the far set (c2F, c2p) above speed 5 and
 * toward the near set (c1F, c1p) otherwise. It then records its offset from the start position and
 * calls Fresh on each BgMove, which reads those offsets. GameOverSet makes both sets equal, so
 * speed no longer changes the view.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour {
	//拉近变远的值
	public float c1F = 0.48f;
	public Vector3 c1p;
	public float c2F ;
	public Vector3 c2p;
	public tk2dCamera tkcamera;
	private Transform myTransform;
	public float oldY;
	public float oldX;
	public float yOffset;
	public float xOffset;
	public Transform target;
	public float speed ;
	public Vector3 oldPosition;
	// Use this for initialization
	public BgMove[] bgMoves;
	void Start () {
		myTransform = transform;
		oldY = transform.position.y;
		oldX = transform.position.x;
		oldPosition = transform.position;
		InvokeRepeating("SpeedInfo",-1,0.1f);
		c1p.x = 3.16f;
		c2p.x = 4.54f;
	}
	
	void SpeedInfo()
	{
		// Distance moved in 0.1 s times 10 gives units per second. For example, 0.6 units moved
		// gives 6, which selects the far view.
		speed = (myTransform.position - oldPosition).magnitude * 10;
		oldPosition = myTransform.position;
	}

	public void GameOverSet(Transform followtarget)
	{
		c1F = 0.8f;
		c1p = new Vector3(0 , 0,0);

		c2F = 0.8f;
		c2p = new Vector3(0 , 0,0);
		target = followtarget;
	}

	// Update is called once per frame
	void Update () {
		yOffset = myTransform.position.y - oldY;
		xOffset = myTransform.position.x - oldX;
		if(speed > 5)
		{

			tkcamera.ZoomFactor = Mathf.Lerp(tkcamera.ZoomFactor , c2F , 0.5f * Time.deltaTime);
			myTransform.localPosition = Vector3.Lerp(myTransform.localPosition , c2p , Time.deltaTime);
		}
		else
		{
			tkcamera.ZoomFactor = Mathf.Lerp(tkcamera.ZoomFactor , c1F , 0.5f * Time.deltaTime);
			myTransform.localPosition = Vector3.Lerp(myTransform.localPosition , c1p , Time.deltaTime);
		}
		for(int i = 0 ; i < bgMoves.Length ; i++)
		{
			bgMoves[i].Fresh();
		}
	}
}
