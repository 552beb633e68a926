/*
 * Drives a downloaded interstitial ad image that slides in from the right, toggled by an arrow
 * button or by a play button on the "afterraace" scene. Start downloads '|'-separated text from
 * link, reads the image URL, market URL and an access digit, and puts the downloaded image on the
 * "imagine" object's GUITexture. OnGUI eases pozitia toward pozitiap, and both Update and OnGUI
 * place the image and the "guiblack" overlay from pozitia. The "Interstital" tag on guiblack marks
 * the shown state, and Time.timeScale stays 0 while pozitia is negative or the "exit" object is
 * tagged "Exit".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class interstitialSageata : MonoBehaviour {

public Texture sageata1;
public Texture sageata2;
	public Texture sageata;
	
	public float alpha;
	public bool urcaalpha;
/// <summary>
/// Current horizontal position as a fraction of screen width; pozitiap is the target it eases
/// toward.
/// </summary>
public float pozitia;
public float pozitiap;
	public bool reclama;
	public Texture black;
	public string link;
	public string linkImagine;
	public string linkMarket;
	
	public string result;
	
	public int access;
	
	public GameObject imagine;
	public GameObject guiblack;
	public Texture2D pplay;
	
	public float w,h;
	
		public void Awake(){
			DontDestroyOnLoad(this);
		}
	
	
		public IEnumerator Start () {
		reclama=false;
		// 0.96 is the hidden target; -0.01 is the shown target used when the ad opens.
		pozitiap = 0.96f;
		sageata = sageata1;
		
		guiblack = GameObject.Find("guiblack");
		
		WWW www = new WWW (link);
		yield return www;
		result = www.text;
		// Needs at least two '|' separators; otherwise the coroutine stops, imagine stays null and
		// Update does nothing.
		if(result.Split('|').Length < 3) yield break;
		
		linkImagine= result.Substring(0,result.IndexOf("|"));
		result = result.Substring(result.IndexOf("|")+1);
		
		linkMarket= result.Substring(0,result.IndexOf("|"));
		result = result.Substring(result.IndexOf("|")+1);
		
		// Only the first character of the third part is read; access 1 enables the arrow button.
		access = int.Parse(result.Substring(0,1));
		
		www = new WWW (linkImagine);
		yield return www;
		
		imagine = GameObject.Find("imagine");
		imagine.GetComponent<GUITexture>().texture =  www.texture;
		
		// Width and height are kept so Update can size the image by its ratio.
		w=www.texture.width;
		h=www.texture.height;
		}
	
	
	
	public void Update () {
		if(imagine == null) return;
		// Width is 80% of the screen width divided by w/h, centered, then shifted right by pozitia
		// × 2500 pixels. On a 1920-wide screen with w/h = 2, x = 960 − 384 = 576 plus 2400 at
		// pozitia 0.96.
		imagine.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width*0.5f-Screen.width*0.8f/(w/h)/2+  pozitia *2500,Screen.height*0.1f, Screen.width *0.8f/(w/h),Screen.height *0.8f);
		
		// Clicking the image opens the market link and restores the same hidden state the arrow
		// button sets.
		if(imagine.GetComponent<GUITexture>().HitTest(Input.mousePosition) && Input.GetMouseButtonDown(0)){
				Application.OpenURL(linkMarket);
				pozitiap = 0.96f;
				reclama=false;
				sageata = sageata1;
				guiblack.tag="Untagged";}
		
		print(Time.timeScale);
	}

public void OnGUI () {
	
	GUI.backgroundColor = new Color(0.0f,0.0f,0.0f,0.0f);
	
	
		// The play button shows only on "afterraace" while no ad is shown; it loads "map" and,
		// once an image exists, opens the ad.
		if(guiblack.tag!="Interstital" && Application.loadedLevelName == "afterraace")
		if(GUI.Button (new Rect(Screen.width*0.65f,Screen.height*0.65f,Screen.width/4,Screen.height/4.8f),pplay)){
			Application.LoadLevel("map");
			if(imagine != null) {
				pozitiap = -0.01f;
				reclama=true;
				sageata = sageata2;
				guiblack.tag="Interstital";
				print(guiblack.tag);
			}
		}
	// This runs on every OnGUI call, which can happen several times per frame; with the default
	// fixedDeltaTime of 0.02, each call moves pozitia 5% of the way to pozitiap.
	pozitia = Mathf.Lerp(pozitia,pozitiap,2.5f * Time.fixedDeltaTime);
	
	
		// alpha moves by 0.0035 per call between about 0.3 and 0.99, roughly 197 calls per sweep,
		// which makes the arrow pulse.
		if(urcaalpha)
		{
		alpha +=0.0035f;
		if(alpha <=0.99f) {}
		else
		urcaalpha=false;
		}
		else if(!urcaalpha)
		{
		alpha -=0.0035f;
		if(alpha >=0.3f) {}
		else
		urcaalpha=true;
		}
		// Only the alpha of GUI.color is changed, and it is set back to 1 after the arrow so the
		// GUI drawn later is opaque.
		Color guiColor = GUI.color;
		guiColor.a =  alpha;
		GUI.color = guiColor;
		
	
		
		if(access==1)
		if (GUI.Button (new Rect(Screen.width *pozitia ,Screen.height *0.5f - Screen.width*0.05f , Screen.width *0.05f , Screen.width *0.1f),sageata)) { 
			if(reclama)
			{
				// Setting pozitia to 0.001 makes it non-negative at once, so time resumes in this
				// same call instead of after the ease.
				pozitia=0.001f;
				pozitiap = 0.96f;
				reclama=false;
				sageata = sageata1;
				guiblack.tag="Untagged";
				print(guiblack.tag);
			}
			else if(!reclama)
			{
				pozitiap = -0.01f;
				reclama=true;
				sageata = sageata2;
				guiblack.tag="Interstital";
				print(guiblack.tag);
			}
		}
		guiColor = GUI.color;
		guiColor.a =  1;
		GUI.color = guiColor;
		// At pozitia 0.9 or above, the overlay is moved 10 screen widths to the right, out of
		// view.
		if(pozitia<0.9f)
		guiblack.GetComponent<GUITexture>().pixelInset =new Rect(Screen.width*-0.1f+Screen.width *pozitia ,Screen.height *-0.2f , Screen.width *1.3f , Screen.height *1.4f);
		else
			guiblack.GetComponent<GUITexture>().pixelInset =new Rect(Screen.width*10 ,Screen.height *-0.2f , Screen.width *1.3f , Screen.height *1.4f);
		
		
		// Easing toward -0.01 eventually makes pozitia negative, which pauses the game while the
		// ad is shown; otherwise time resumes unless the exit dialog's "Exit" tag is set.
		if(pozitia<0)
		Time.timeScale=0;
		
		else if(GameObject.Find("exit").tag!="Exit")
		Time.timeScale=1;
		else
		Time.timeScale=0;
	
}

	public void Main(){
	}
}
