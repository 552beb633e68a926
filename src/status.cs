/*
 * Persistent status bar. Awake keeps the object across scene loads, and Main sizes its GUITexture
 * into a full-width strip at the top. On a 600 px tall screen the strip is 48 px high from y 558,
 * so it overhangs the top edge by 6 px.
 */
using UnityEngine;
[System.Serializable]
public class status : MonoBehaviour {
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	void Main () {
		// Fields are set one at a time because Rect is a value type.
		Rect rectangleWidth = GetComponent<GUITexture>().pixelInset;
		rectangleWidth.width = Screen.width;
		GetComponent<GUITexture>().pixelInset = rectangleWidth;
		
		Rect rectangleHeight = GetComponent<GUITexture>().pixelInset;
		rectangleHeight.height = Screen.height * 0.08f;
		GetComponent<GUITexture>().pixelInset = rectangleHeight;
		
		Rect rectanglePositionX = GetComponent<GUITexture>().pixelInset;
		rectanglePositionX.x = 0;
		GetComponent<GUITexture>().pixelInset = rectanglePositionX;
		
		Rect rectanglePositionY = GetComponent<GUITexture>().pixelInset;
		rectanglePositionY.y = Screen.height - Screen.height * 0.07f;
		GetComponent<GUITexture>().pixelInset = rectanglePositionY;
	}
}
