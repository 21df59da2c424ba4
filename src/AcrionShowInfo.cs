/*
 * Pops a text label in and then hides it again. Show sets the text, shows the renderer and tweens
 * the scale from 0 to 1 over 1 s with an elastic ease. On completion, Over shrinks it back to 0
 * over 0.3 s, and TweenOver hides it. Calls to Show during either tween are ignored.
 */
using UnityEngine;
using Holoville.HOTween;

public class AcrionShowInfo : MonoBehaviour {
	public bool istweening;
	// Use this for initialization
	private EasyFontTextMesh text;
	void Start () {
		text = GetComponent<EasyFontTextMesh>();
		transform.localScale = new Vector3(0,0,0);
		renderer.enabled = false;
	}
	
	public void Show(string textvalue) {
		if(istweening)
		{
			return;
		}
		text.Text = textvalue;
		renderer.enabled = true;
		transform.localScale = new Vector3(0,0,0);
		HOTween.To(transform,1,new TweenParms().Prop("localScale",new Vector3(1,1,1))
		           .Ease(EaseType.EaseOutElastic)
		           .OnComplete(Over));
		           // Set here and cleared only in TweenOver, so this blocks Show for both the grow
		           // and the shrink tween.
		           istweening = true;
        Main.Sington().PlaySound("action");
		
	}
	
	void Over()
	{
		HOTween.To(transform,0.3f,new TweenParms().Prop("localScale",new Vector3(0,0,0))
		 .Ease(EaseType.EaseInBack)
		 .OnComplete(TweenOver));
	}
	
	void TweenOver()
	{
		renderer.enabled = false;
		istweening = false;
	}
}
