/*
 * Shows the scene 0 menu and sizes a GUITexture for one of four layouts chosen by flags. OnGUI's
 * career button sets loading and loads scene 1, and Update clears loading once another scene is
 * active, so the loading picture shows only during that switch. Main applies only the first true
 * flag, checked in the order isRpm, isLRpm, isRRpm, isDShift, to the attached GUITexture's
 * pixelInset.
 */
using UnityEngine;

[System.Serializable]
public class Textures : MonoBehaviour {
public bool isRpm;
public bool isLRpm;
public bool isRRpm;
public bool isDShift;
public bool isTitle;
public Texture2D career;
public Texture2D title;
public Texture2D reset;
public bool loading;
public Texture2D load;
public void Update () {
	// Loading set in scene 0 lasts until a different scene is active, which hides the loading box
	// there.
	if(Application.loadedLevel!=0)
		loading=false;
}

public void OnGUI () {
	// Zero alpha hides box and button backgrounds, so only their textures show.
	GUI.backgroundColor = new Color(0,0,0,0);
if(loading)
	GUI.Box(new Rect(Screen.width*0.275f,Screen.height*0.45f,Screen.width*0.45f,Screen.height*0.25f),load);
    if(Application.loadedLevel==0)
	{
		GUI.Box(new Rect(Screen.width*0.15f,Screen.height*0.05f,Screen.width*0.70f,Screen.height*0.3f),title);
    if(GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.7f,Screen.width*0.30f,Screen.height*0.2f),career))
        {
		loading=true;				
		Application.LoadLevel(1);
		}
		// The reset button appears only while one of these four keys exists; pressing it deletes
		// them and also score, then saves at once.
		if(PlayerPrefs.HasKey("car") || PlayerPrefs.HasKey("cash") || PlayerPrefs.HasKey("movie") || PlayerPrefs.HasKey("xp"))
        if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.7f,Screen.width*0.30f,Screen.height*0.2f),reset))
        {
		PlayerPrefs.DeleteKey("car");
		PlayerPrefs.DeleteKey("cash");
		PlayerPrefs.DeleteKey("movie");
		PlayerPrefs.DeleteKey("xp");
		PlayerPrefs.DeleteKey("score");
		PlayerPrefs.Save();
        print("done");
		}
    }
}

public void Main () {
if(isRpm)
{
// Rect is a struct, so each change edits a copy that must be assigned back, and the copy is
// re-read before the next edit. Height also uses Screen.width, so the inset is square: on 1280x720
// it is 384x384 at x 448, centred, and y -36.
Rect inset = GetComponent<GUITexture>().pixelInset;
inset.width = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.height = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.x = (Screen.width/2) - GetComponent<GUITexture>().pixelInset.width/2;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.y = Screen.height*-0.05f;
GetComponent<GUITexture>().pixelInset = inset;
}
else
if(isLRpm)
{
Rect inset = GetComponent<GUITexture>().pixelInset;
inset.width = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.height = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
// Subtracting the full width puts the right edge on the screen centre, while the isRRpm branch
// starts at the centre, so the two sit side by side.
inset.x = (Screen.width/2) - GetComponent<GUITexture>().pixelInset.width;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.y = (Screen.height*-0.1f)-(GetComponent<GUITexture>().pixelInset.height*0.2f);
GetComponent<GUITexture>().pixelInset = inset;
}
else
if(isRRpm)
{
Rect inset = GetComponent<GUITexture>().pixelInset;
inset.width = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.height = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.x = Screen.width/2;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.y = (Screen.height*-0.1f)-(GetComponent<GUITexture>().pixelInset.height*0.2f);
GetComponent<GUITexture>().pixelInset = inset;
}
else
if(isDShift)
{
Rect inset = GetComponent<GUITexture>().pixelInset;
inset.width = Screen.width * 0.20f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.height = Screen.width * 0.30f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.x = Screen.width * 0.05f;
GetComponent<GUITexture>().pixelInset = inset;
inset = GetComponent<GUITexture>().pixelInset;
inset.y = Screen.height*-0.15f;
GetComponent<GUITexture>().pixelInset = inset;
}
}
}
