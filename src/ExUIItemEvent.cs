/*
 * Relays the four press events of the tk2dUIItem on this GameObject to methods on target, each
 * chosen by name. Start subscribes every handler, and each handler hands its configured name to
 * DoSendMessage, which passes this component as the argument.
 */
using UnityEngine;

public class ExUIItemEvent : MonoBehaviour {
	public GameObject target = null;
    public string ondown = string.Empty;
	public string onup = string.Empty;
	public string onclick = string.Empty;
	public string onrelease = string.Empty;
	public bool onlyClick = true;
	
	
	void Start () {
        transform.GetComponent<tk2dUIItem>().OnDown += OnDown;
        transform.GetComponent<tk2dUIItem>().OnUp += OnUp;
        transform.GetComponent<tk2dUIItem>().OnClick += OnClick;
        transform.GetComponent<tk2dUIItem>().OnRelease += OnRelease;
	}
	
	void OnDown()
	{
        DoSendMessage(ondown);
	}
	
	void OnUp()
	{
		DoSendMessage(onup);
	}
	
	void OnClick()
	{
		DoSendMessage(onclick);
	}
	
	void OnRelease()
	{
		DoSendMessage(onrelease);
	}
	
	void DoSendMessage(string methodName)
	{
		// An empty name or a missing target skips the call. RequireReceiver makes Unity log an
		// error if nothing on target has that method.
		if (target != null && methodName.Length > 0) 
		{
            target.SendMessage(methodName , this, SendMessageOptions.RequireReceiver);
        }
	}
}
