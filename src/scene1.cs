/*
 * Menu buttons for the start and replay screens, drawn only while Time.timeScale is not 0, so they
 * disappear during a pause. When play is set, a centred play and more-games pair is shown;
 * otherwise again shows the same pair on the left. Either play button sets loading and loads
 * "garage", and the load texture is then drawn. Main stretches this object's GUITexture over the
 * screen.
 */
using UnityEngine;
[System.Serializable]
public class scene1 : MonoBehaviour {
	public Texture2D pplay;
	public Texture2D more;
	public bool again, play, loading;
	public Texture load;
	public GameObject guiblack;
	void Start () {
		guiblack = GameObject.Find("guiblack");
	}
	void OnGUI () {
		if (Time.timeScale != 0){
			GUI.backgroundColor = new Color(0,0,0,0);
			if (play){
			// The button is centred at x = 0.5w - 0.125w, so on a 1000 px screen the 250 px button
			// spans 375 to 625.
			if (GUI.Button (new Rect (Screen.width*0.5f-Screen.width*0.25f/2,Screen.height*0.5f , Screen.width/4,Screen.height/4.8f), pplay)){
				loading = true;
				Application.LoadLevel("garage");
			}
			else if (GUI.Button (new Rect (Screen.width*0.5f-Screen.width*0.25f/2,Screen.height*0.5f+Screen.height*0.2f, Screen.width/4,Screen.height/4.8f), more)){
				// The more-games button sits 0.2 of the height below play and opens the publisher
				// search in the store.
				Application.OpenURL("market://search?q=pub:Sample+Publisher");
			}
			}else if (again){ 
						// In replay mode the buttons stack at the left edge, play at 0.32 and more
						// at 0.52 of the height.
						if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.32f, Screen.width/4,Screen.height/4.8f), pplay)){
							print("fafd");
							loading = true;
							Application.LoadLevel("garage");
						}
						else if (GUI.Button (new Rect (Screen.width*0.1f,Screen.height*0.52f, Screen.width/4,Screen.height/4.8f), more)){
							Application.OpenURL("market://search?q=pub:Sample+Publisher");
						}
			}
			// loading is never cleared, so the load box keeps drawing until the scene changes.
			if (loading){
				GUI.backgroundColor = new Color (0,0,0,0);
				GUI.Box (new Rect (Screen.width*0.3f,Screen.height*0.4f,Screen.width*0.4f,Screen.height*0.15f), load);
			}
			           
		}
	
		           
	           
	}
	void Main () {
		// Each pixelInset field needs its own read-modify-write because Rect is a value type. The
		// end result is an inset the size of the screen at offset 0,0.
		Rect rectangleWidth = GetComponent<GUITexture>().pixelInset;
		rectangleWidth.width = Screen.width;
		GetComponent<GUITexture>().pixelInset = rectangleWidth;
		
		Rect rectangleHeight = GetComponent<GUITexture>().pixelInset;
		rectangleHeight.height = Screen.height;
		GetComponent<GUITexture>().pixelInset = rectangleHeight;
		
		Rect rectanglePositionX = GetComponent<GUITexture>().pixelInset;
		rectanglePositionX.x = 0;
		GetComponent<GUITexture>().pixelInset = rectanglePositionX;
		
		Rect rectanglePositionY = GetComponent<GUITexture>().pixelInset;
		rectanglePositionY.y = 0;
		GetComponent<GUITexture>().pixelInset = rectanglePositionY;
	}
}
