using UnityEngine;
[System.Serializable]
public class status : MonoBehaviour {
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	void Main () {
		int c = Screen.width ;
		Rect rectangleWidth = GetComponent<GUITexture>().pixelInset;
		rectangleWidth.width = c;
		GetComponent<GUITexture>().pixelInset = rectangleWidth;
		
		float d = Screen.height * 0.08f;
		Rect rectangleHeight = GetComponent<GUITexture>().pixelInset;
		rectangleHeight.height = d;
		GetComponent<GUITexture>().pixelInset = rectangleHeight;
		
		int e = 0 ;
		Rect rectanglePositionX = GetComponent<GUITexture>().pixelInset;
		rectanglePositionX.x = e;
		GetComponent<GUITexture>().pixelInset = rectanglePositionX;
		
		float f = Screen.height - Screen.height * 0.07f;
		Rect rectanglePositionY = GetComponent<GUITexture>().pixelInset;
		rectanglePositionY.y = f;
		GetComponent<GUITexture>().pixelInset = rectanglePositionY;
	}
}
