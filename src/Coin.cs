/*
 * A coin pickup. Start gives it a random value from LevelConfig's coinmoney list. The first
 * collider on layer 8 to enter fades and doubles the sprite, floats a "+value" label up over 0.7
 * s, plays a sound and credits the coins. The coin destroys itself when the label tween finishes.
 */
using UnityEngine;
using Holoville.HOTween;
public class Coin : MonoBehaviour {
	public int money = 25;
	public EasyFontTextMesh text;
	bool iseat;
	// Use this for initialization
	void Start () {
		// The integer form of Random.Range excludes its upper bound, so every index is valid.
		int index = Random.Range(0,LevelConfig.SingTon().coinmoney.Length);
		money = LevelConfig.SingTon().coinmoney[index];
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.layer == 8 && !iseat)
		{
			// Set before crediting, so a second trigger during the 0.7 s tween gives no extra
			// coins.
			iseat = true;
		
			HOTween.To(GetComponent<tk2dSprite>(),0.7f,new TweenParms().Prop("color",new Color(1,1,1,0)).Ease(EaseType.EaseOutExpo));
			HOTween.To(GetComponent<tk2dSprite>(),0.7f,new TweenParms().Prop("scale",new Vector3(2,2,2)).Ease(EaseType.EaseOutExpo));
			text.Text = "+"+money;
			HOTween.To(text.transform ,0.7f,new TweenParms().Prop("localPosition",new Vector3(0,1,0)).Ease(EaseType.EaseOutExpo).OnComplete(Dispose));
            Main.Sington().PlaySound("coin");
			GameRunCtrl.SingTon().AddCoins(money);
		}
	}
	
	void Dispose()
	{
		Destroy(gameObject);
	}
}
