/*
 * A parallax background layer. CarCamera calls Fresh each frame, and Fresh offsets the layer from
 * its start position by the camera's offset times a scale factor, with y clamped between minY and
 * maxY.
 */
using UnityEngine;

public class BgMove : MonoBehaviour {

	public CarCamera carCamera;
	public Vector3 oldLocalPosition;
	public bool moveX;
	public float changeDis;
	public float yOffsetScale = 1;

	public float maxY = 1000;
	public float minY = -1000;
	public float xOffsetScale = 1;
	public bool updateMaxY = true;
	// Use this for initialization
	void Start () {
		if(updateMaxY)
		{
		// The layer then never rises above where it started.
		maxY = transform.localPosition.y;
		}
		oldLocalPosition = transform.localPosition;
	}

	public void Fresh()
	{
		float newy = oldLocalPosition.y - carCamera.yOffset * yOffsetScale;
		float newx = oldLocalPosition.x;
		if(moveX)
		{

			// With moveX set, the layer wraps. For example, with changeDis 10, once x passes 10
			// the base x drops by 20, so the layer jumps back one period.
			if(transform.localPosition.x > changeDis)
			{
				oldLocalPosition.x -= changeDis*2;
			}
			if(transform.localPosition.x < -changeDis)
			{
				oldLocalPosition.x += changeDis*2;
			}

            newx = oldLocalPosition.x - carCamera.xOffset * xOffsetScale;
		}
		if(newy > maxY)
		{
			newy = maxY;
		}
		if(newy < minY)
		{
			newy = minY;
		}
		transform.localPosition = new Vector3(transform.localPosition.x ,newy, oldLocalPosition.z);
		transform.localPosition = new Vector3(newx ,transform.localPosition.y, transform.localPosition.z);

	}
}
