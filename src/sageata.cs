/*
 * Slide-out ad panel. Start builds a request from appId, moves the "SageataBackground" object off
 * screen, downloads a pipe-separated reply, then downloads the image the reply names. It shows
 * that image on two UI images and passes the market link to ExitScript. Update eases the panel
 * toward pozitiaToGo, which OnSageataLeft and OnSageataRight switch between on screen and off
 * screen while pausing or resuming time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
[System.Serializable]
public class sageata : MonoBehaviour {
	public string appId;
	string link;
	WWW www;
	private string result;
	
	
	private string linkImagine;
	private string linkMarket;
	private int access;
	
	private GameObject imagine;
	private float w,h;
	
	private Sprite spriteImage;
	public Sprite n,sageataI;
	IEnumerator Start () {
		link = "http://ads.example/ads.php?market_id="+appId;
		print(link);
		
		pozitiaToGo = Screen.width * 1.5f ;
		sb = GameObject.Find("SageataBackground");
		
		Vector3 pozitieSb = sb.transform.position;
		pozitieSb.x = pozitiaToGo;
		sb.transform.position = pozitieSb;
		imagine = GameObject.Find("SageataImage");
		
		www = new WWW(link);
		yield return www;
		result = www.text;
		// A reply with fewer than three fields ends the coroutine here and no image is shown. For
		// "img|market|1" the first field is the image link, the second the market link, and access
		// comes from the first character of the third.
		if (result.Split('|').Length < 3) yield break;
		linkImagine = result.Substring (0,result.IndexOf("|"));
		result = result.Substring (result.IndexOf("|")+1);
		
		linkMarket = result.Substring (0,result.IndexOf("|"));
		result = result.Substring (result.IndexOf("|")+1);
		
		access = int.Parse(result.Substring(0,1));

		www = new WWW(linkImagine);
		yield return www;
		
		w = www.texture.width;
		h = www.texture.height;
		 // The sprite covers the whole downloaded texture, with its pivot at the bottom-left
		 // corner (0,0).
		 spriteImage = Sprite.Create(www.texture, new Rect(0, 0, w, h), new Vector2(0, 0));
		((Image)imagine.GetComponent(typeof(Image))).sprite = spriteImage;
		((Image)GameObject.Find("newGameExit").GetComponent(typeof(Image))).sprite= spriteImage;
		((ExitScript)GameObject.Find("ExitCanvas").GetComponent(typeof(ExitScript))).link=linkMarket;
	}
	private float pozitiaToGo;
	private GameObject sb;
	void Update () {

     // No deltaTime is used, so the panel still slides while timeScale is 0. Each frame it covers
     // 60% of the remaining gap: moving from 1.5w to 0.5w it sits at 0.9w, then 0.66w, then
     // 0.564w.
     float  pozitia = Mathf.Lerp(sb.transform.position.x,pozitiaToGo,0.6f);
     Vector3 pozitieSb = sb.transform.position;
     pozitieSb.x = pozitia;
     sb.transform.position = pozitieSb; 
	}

   void OnSageataLeft(){
    // Half the screen width brings the panel into view, and timeScale 0 freezes time-driven motion
    // while it is open.
    pozitiaToGo =Screen.width * 0.5f;
    Time.timeScale=0;
   }
   void OnSageataRight(){
    pozitiaToGo=Screen.width * 1.5f;
    Time.timeScale=1;
   }
   
   void OnImage(){
    Application.OpenURL(linkMarket);
   }
	/// <summary>
	/// Marks this object to survive scene loads.
	/// </summary>
	void Main () {
		DontDestroyOnLoad(this);
	}
}
