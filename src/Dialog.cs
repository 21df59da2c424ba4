/*
 * A single yes/no dialog. AddInfo destroys any open dialog, instantiates the "Dialog" prefab from
 * Resources, fills in its text and records the object and the method name to call. Start pops it
 * in over 0.5 s and hooks both buttons. Yes sends messFunction to messTarget through SendMessage
 * and closes the dialog; No only closes it.
 */
using UnityEngine;
using Holoville.HOTween;
public class Dialog : MonoBehaviour {
	private static Dialog sington;
	public EasyFontTextMesh info;
	public EasyFontTextMesh title;
	// Use this for initialization
	public GameObject messTarget;
	public string messFunction;
	public tk2dButton yes;
	public tk2dButton no;
	void Start () {
		transform.localScale = new Vector3(0,0,0);
		HOTween.To(transform,0.5f,new TweenParms().Prop("localScale",new Vector3(1,1,1)).Ease(EaseType.EaseOutBack));
		yes.ButtonPressedEvent += OnYes;
		no.ButtonPressedEvent += OnNo;
	}
	
	void OnYes(tk2dButton evt)
	{
		messTarget.SendMessage(messFunction);
		Destroy(gameObject);

	}
	
	void OnNo(tk2dButton evt)
	{
		Destroy(gameObject);
	}
	
	public static void AddInfo(GameObject target ,string title , string info , string yesFunction = "" ,bool iscenter  = false)
	{
		if(sington != null)
		{
			// Only the newest dialog is kept; the static field is repointed right after this.
			Destroy(sington.gameObject);
		}
		sington = ((GameObject)Instantiate(Resources.Load("Dialog"))).GetComponent<Dialog>();
		sington.info.Text = info;
		sington.title.Text = title;
		
		sington.messTarget = target;
		sington.messFunction = yesFunction;
		if(iscenter)
		{
			// Centred text also moves the info label to a fixed local position.
			sington.info.Textanchor = EasyFontTextMesh.TEXT_ANCHOR.UpperCenter;
			
			sington.info.transform.localPosition = new Vector3(-0.2552f , 1.0509f, sington.info.transform.localPosition.z);	
		}
		else
		{
			sington.info.Textanchor = EasyFontTextMesh.TEXT_ANCHOR.UpperLeft;
		}
	}
}
