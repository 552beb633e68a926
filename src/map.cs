/*
 * Map selection screen. Update keeps the title image sized to the screen, and OnGUI draws two map
 * buttons that load the "gogu" or "gogu2" scene. The second map stays locked until the PlayerPrefs
 * key "level2" exists. Pressing a working button sets loading, which makes OnGUI draw the load
 * texture while the level loads. Main stretches the "background" GUITexture over the screen and
 * finds the "Title" object that Update resizes.
 */
using UnityEngine;

[System.Serializable]
public class map : MonoBehaviour {

	public GameObject background;
	public GameObject title;

	public Texture map1;
	public Texture map2;
	public Texture locker;

	public bool loading = false;
	public Texture load;
	
	public Texture complete;
	
	void Update(){
		// Each inset field is read, changed and written back on its own because Rect is a struct.
		// On a 1000 px wide screen the title is 530 px wide, starts at x 235 and so leaves 235 px
		// on the right, which centres it. Its height of 100 px is taken from the width, not the
		// height.
		Rect rectangleWidth = title.GetComponent<GUITexture>().pixelInset;
		rectangleWidth.width = Screen.width * 0.53f;
		title.GetComponent<GUITexture>().pixelInset = rectangleWidth;
		
		Rect rectangleHeight = title.GetComponent<GUITexture>().pixelInset;
		rectangleHeight.height = Screen.width * 0.1f;
		title.GetComponent<GUITexture>().pixelInset = rectangleHeight;
		
		Rect rectanglePositionx = title.GetComponent<GUITexture>().pixelInset;
		rectanglePositionx.x = Screen.width * 0.235f;
		title.GetComponent<GUITexture>().pixelInset = rectanglePositionx;
		
		Rect rectanglePositiony = title.GetComponent<GUITexture>().pixelInset;
		rectanglePositiony.y = Screen.height * 0.7f;
		title.GetComponent<GUITexture>().pixelInset = rectanglePositiony;
			
	}
	void OnGUI(){
		if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.4f, Screen.width*0.3f,Screen.height*0.3f), map1)){
			loading = true;
			Application.LoadLevel("gogu");
		}
		// The second button reacts only once level2 is unlocked; before that a press does nothing.
		if (GUI.Button (new Rect (Screen.width*0.6f,Screen.height*0.4f, Screen.width*0.3f,Screen.height*0.3f), map2)){
			if (PlayerPrefs.HasKey("level2")){
				loading = true;
				Application.LoadLevel("gogu2");
			}
		}
		
		// A transparent background leaves only the textures visible. While level2 is locked, the
		// locker covers the second button and the complete texture is drawn as a strip below both
		// buttons.
		GUI.backgroundColor = new Color (0,0,0,0);
		if (!PlayerPrefs.HasKey("level2"))
			GUI.Box(new Rect(Screen.width * 0.6f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), locker);
		if (!PlayerPrefs.HasKey("level2"))
			GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.75f, Screen.width * 0.8f, Screen.height * 0.17f), complete);
		
		if (loading){
				GUI.backgroundColor = new Color (0,0,0,0);
				GUI.Box (new Rect (Screen.width*0.3f,Screen.height*0.25f,Screen.width*0.4f,Screen.height*0.15f), load);
			}
	}
	
	void Main () {
		background = GameObject.Find("background");
		
		// The result is an inset exactly the size of the screen at offset 0,0.
		Rect rectangleWidth = background.GetComponent<GUITexture>().pixelInset;
		rectangleWidth.width = Screen.width;
		background.GetComponent<GUITexture>().pixelInset = rectangleWidth;
		
		Rect rectangleHeight = background.GetComponent<GUITexture>().pixelInset;
		rectangleHeight.height = Screen.height;
		background.GetComponent<GUITexture>().pixelInset = rectangleHeight;
		
		Rect rectanglePositionX = background.GetComponent<GUITexture>().pixelInset;
		rectanglePositionX.x = 0;
		background.GetComponent<GUITexture>().pixelInset = rectanglePositionX;
		
		Rect rectanglePositionY = background.GetComponent<GUITexture>().pixelInset;
		rectanglePositionY.y = 0;
		background.GetComponent<GUITexture>().pixelInset = rectanglePositionY;
		title = GameObject.Find ("Title");
	}
}
