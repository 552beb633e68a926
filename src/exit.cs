/*
 * Shows a corner button with the ad texture and an exit confirmation dialog, and loads ad data
 * over the network. Start downloads '|'-separated text from website, takes the first two parts as
 * image and ad links and the rest as showLink, then downloads the image into imagine. Escape or
 * the corner button pauses the game, sets sure and tags the object "Exit". OnGUI then draws the
 * dialog: Yes quits, and No unpauses and clears the tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class exit : MonoBehaviour {
	
	public Texture2D ad,yes,no;
 	public bool sure;
	
	public string website;
	public string myText;
	public int start,end;
	public string imageLink,adLink,showLink;
	public Texture2D imagine,backg;
	
	public string numejoc = string.Empty;
	
	public Font font;
	public Texture areyousure;
	
	public void Awake(){
		// The object outlives scene loads, so its tag and pause state carry over across level
		// changes.
		DontDestroyOnLoad (gameObject);
	}
	
		public IEnumerator Start () {
		WWW guiwww = new WWW (website);
		yield return guiwww;
		myText = guiwww.text;
		// With fewer than two '|' separators the coroutine stops before any link field is set.
		if(myText.Split('|').Length < 3) yield break;
		// Because start is 0, end also serves as the Substring length, so this takes everything
		// before the first '|'.
		start = 0;end = myText.IndexOf("|");
	imageLink = myText.Substring(start,end); myText = myText.Substring(end+1);
		
		WWW guiwwwimag = new WWW (imageLink);
		yield return guiwwwimag;

		start = 0;end = myText.IndexOf("|");
	    adLink  = myText.Substring(start,end); myText = myText.Substring(end+1);
		
		// Takes the file name between the last '/' and the last ".jpg"; for ".../abc.jpg" this
		// gives "abc".
		numejoc = imageLink.Substring(imageLink.LastIndexOf("/")+1,imageLink.LastIndexOf(".jpg") - imageLink.LastIndexOf("/") -1);

		showLink=myText;
		imagine = guiwwwimag.texture;

}
public void Update () {
	if(Input.GetKeyDown(KeyCode.Escape)){
	Time.timeScale=0;
    sure=true;
    // interstitialSageata reads the tag of the object named exit and keeps Time.timeScale at 0
    // while it is "Exit".
    tag="Exit";
	}
}

public void OnGUI () {
GUI.backgroundColor = new Color(0.0f,0.0f,0.0f,0.0f);
		// Lower GUI.depth draws on top, so -50 puts these controls above GUI drawn at higher
		// depths.
		GUI.depth=-50;
		GUI.skin.box.alignment = TextAnchor.MiddleLeft;
	
		if(!sure) {
		if (GUI.Button (new Rect(Screen.width *0.89f ,Screen.height *0 , Screen.width *0.15f , Screen.height *0.1f),ad)) { 
        Time.timeScale=0;
        sure=true;
        tag="Exit";
		}
		}
		else if(sure){
	
		GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.18f,Screen.width*0.4f,Screen.height*0.45f),backg);
		
		// These settings change the shared GUI.skin, so the font and size also apply to boxes
		// drawn elsewhere afterwards.
		GUI.skin.box.font = font;
		// Font size scales with screen height: 4% of 1080 pixels gives 43.
		GUI.skin.box.fontSize=(int)(Screen.height *0.04f);
		
		GUI.Box(new Rect(Screen.width*0.365f,Screen.height*0.23f,Screen.width*0.3f,Screen.height*0.2f),areyousure);
		
		if(GUI.Button (new Rect(Screen.width*0.35f,Screen.height*0.43f , Screen.width *0.15f , Screen.height *0.15f),yes)) {
        	Application.Quit();}
		
		
		else if(GUI.Button (new Rect(Screen.width*0.5f,Screen.height*0.43f , Screen.width *0.15f , Screen.height *0.15f),no)){
        	// No undoes every change made when the dialog opened: time scale, sure flag and tag.
        	Time.timeScale=1;  
        sure=false;
        tag="Untagged";
        }
	}
}
public void Main () {
 sure=false;
		
 website = "http://ads.example/ads.php?platform=unity&market_id=com.example.mad.police.racing";
}
}
