using UnityEngine;

/// <summary>
/// Per-level settings: what a coin can be worth and the colour of the road's dust.
/// </summary>
public class LevelConfig : MonoBehaviour {
	private static LevelConfig sington;
	public int[] coinmoney;
	public Color roadColor;

	public static LevelConfig SingTon()
	{
		return sington;
	}

	void Awake()
	{
		sington = this;
	}
}
