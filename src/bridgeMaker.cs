/*
 * Builds a hinged chain of count plank copies at start's position, each hinged to the one before,
 * and then hinges end to the last plank. With count 0, end hinges directly to start.
 */
using UnityEngine;

public class bridgeMaker : MonoBehaviour {

    public GameObject start;
    public GameObject end;
    public GameObject bridge;
    public int count = 10;

	// Use this for initialization
	void Start () {
        GameObject previous = start;
        for (int i = 0; i < count; i++)
        {
            GameObject plank = (GameObject)Instantiate(bridge, start.transform.position, Quaternion.identity);
            plank.transform.parent = transform;
            if (i == 0)
            {
                plank.GetComponent<HingeJoint2D>().connectedBody = previous.rigidbody2D;
                // The first plank's hinge meets start at the origin of start's body.
                plank.GetComponent<HingeJoint2D>().connectedAnchor = new Vector2(0, 0);
            }
            else
            {
                plank.GetComponent<HingeJoint2D>().connectedBody = previous.rigidbody2D;
            }
            

            previous = plank;
        }
        end.GetComponent<HingeJoint2D>().connectedBody = previous.rigidbody2D;
	}
	
	
}
