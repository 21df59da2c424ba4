/*
 * References for one upgrade row: level bar, cost text, level text and coin icon.
 */
using UnityEngine;

public class UpdateInfo : MonoBehaviour {

    public tk2dSprite levelbar;
    public EasyFontTextMesh cost;
    public EasyFontTextMesh levelinfo;
    public tk2dSprite coinsprite;
}
