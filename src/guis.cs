/*
 * Places the GUIText or GUITexture on this object in screen pixels, sized from Screen.width and
 * Screen.height. bbother is tested on its own and can combine with another flag. rpm, km, ccolor,
 * timps, record, rating and scor form an else-if chain, so only the first true one applies.
 */
using UnityEngine;

[System.Serializable]
public class guis : MonoBehaviour {

	public bool rpm;
	public bool km;
	public bool bbother;
	public bool ccolor;
	public bool timps;
	public bool record;
	public bool rating;
	public bool scor;
	public float bcko;
	public float bcko2;

	// Use this for initialization
	public void Main () {
		Vector2 offset;
		Rect inset;
		if (bbother) {
			// pixelOffset and pixelInset return struct copies. Each change is made on the copy and
			// assigned back, because editing the copy alone would not affect the component.
			offset = GetComponent<GUIText>().pixelOffset;
			// Centers the text horizontally on the box the rpm branch builds, which starts at 5%
			// of the width and is width/6 wide. At 1200 pixels wide, x = 60 + 200/2 = 160.
			offset.x = Screen.width * 0.05f + Screen.width / 6 / 2;
			GetComponent<GUIText>().pixelOffset = offset;
			offset = GetComponent<GUIText>().pixelOffset;
			offset.y = Screen.height - Screen.height * 0.3f + Screen.width / 6 / 3.6f;
			GetComponent<GUIText>().pixelOffset = offset;
			GetComponent<GUIText>().fontSize = 10;
		}
		if (rpm) {
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = Screen.width * 0.05f;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = Screen.height - Screen.height * 0.3f;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = Screen.width / 6;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			// Height also uses width/6, keeping the box square. Integer division drops the
			// remainder, so 1000/6 gives 166.
			inset.height = Screen.width / 6;
			GetComponent<GUITexture>().pixelInset = inset;
		}
		else if (km) {
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = Screen.width * 0.8f;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = Screen.height - Screen.height * 0.3f;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = Screen.width / 6;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.height = Screen.width / 6;
			GetComponent<GUITexture>().pixelInset = inset;
		}
		else if (ccolor) {
			inset = GetComponent<GUITexture>().pixelInset;
			// An inset at -10000 pushes the texture off screen without disabling it.
			inset.x = -10000;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = -10000;
			GetComponent<GUITexture>().pixelInset = inset;
		}
		else if (timps) {
			offset = GetComponent<GUIText>().pixelOffset;
			offset.x = Screen.width * 0.4f;
			GetComponent<GUIText>().pixelOffset = offset;
			offset = GetComponent<GUIText>().pixelOffset;
			offset.y = Screen.height * 0.28f;
			GetComponent<GUIText>().pixelOffset = offset;
		}
		else if (record) {
			offset = GetComponent<GUIText>().pixelOffset;
			offset.x = Screen.width * 0.45f;
			GetComponent<GUIText>().pixelOffset = offset;
			offset = GetComponent<GUIText>().pixelOffset;
			offset.y = Screen.height * 0.7f;
			GetComponent<GUIText>().pixelOffset = offset;
		}
		else if (rating) {
			offset = GetComponent<GUIText>().pixelOffset;
			offset.x = Screen.width * 0.45f;
			GetComponent<GUIText>().pixelOffset = offset;
			offset = GetComponent<GUIText>().pixelOffset;
			offset.y = Screen.height * 0.57f;
			GetComponent<GUIText>().pixelOffset = offset;
		}
		else if (scor) {
			offset = GetComponent<GUIText>().pixelOffset;
			offset.x = Screen.width * 0.45f;
			GetComponent<GUIText>().pixelOffset = offset;
			offset = GetComponent<GUIText>().pixelOffset;
			offset.y = Screen.height * 0.43f;
			GetComponent<GUIText>().pixelOffset = offset;
		}
	}
}
