/*
 * Breaks a hinged barrier loose when it is hit faster than breakSpeed, plays a sound, and turns
 * its collider off two seconds later.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {
	public float breakSpeed = 5;
	public bool enter;
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.relativeVelocity.magnitude > breakSpeed && !enter)
		{
			DestroyObject( GetComponent<HingeJoint2D>() );
            Main.Sington().PlaySound("break");
            // The enter flag makes the Dispose timer start once, even after later hard hits.
            if(!enter)
            {
                enter = true;
			    Invoke("Dispose",2);
            }
		}
				
	}
	
	void Dispose()
	{
		collider2D.enabled = false;
	}
}
