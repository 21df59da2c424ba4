// Stand-in for the EasyFont text mesh: it keeps the text and its anchor.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public enum TEXT_ANCHOR { UpperLeft, UpperCenter }

	public string Text = string.Empty;
	public TEXT_ANCHOR Textanchor;
}
