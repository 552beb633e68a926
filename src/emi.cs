/*
 * Keeps its object across scene loads and runs a quit prompt. Escape or the exit button sets
 * Time.timeScale to 0 and raises sure, which swaps the exit button for yes and no buttons. Yes
 * quits the application, and no restores timeScale to 1 and clears sure. In the preloader scene,
 * while loadingPart is false, Update loads the menu scene.
 */
using UnityEngine;

[System.Serializable]
public class emi : MonoBehaviour {

	private GameObject loading;
	private bool sure = false;

	public string gameID;
	public string adbanner;
	public string adinterstitial;
	public Texture yes;
	public Texture no;
	public Texture exit;
	public Texture backg;
	public bool loadingPart = false;
	public string moreGamesLink;

	// Use this for initialization
	public void Awake () {
		DontDestroyOnLoad (this);
	}

	public void Start(){
		loading = GameObject.Find ("loading");
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Time.timeScale = 0;
			sure = true;
		}
		
		
		if (!loadingPart && Application.loadedLevelName == "preloader") 
			Application.LoadLevel ("menu");
	}
	
	public void OnGUI () {
		GUI.backgroundColor = new Color (0, 0, 0, 0);
		if(Application.loadedLevelName != "startScene" && Application.loadedLevelName != "preloader")
			if(!sure){
				if(GUI.Button(new Rect(Screen.width*0.01f,Screen.height*0.025f,Screen.height*0.08f,Screen.height*0.08f),exit)){
					Time.timeScale = 0;
					sure = true;
				}
			
			}
			else if (sure)
				if(GUI.Button(new Rect(Screen.width*0.35f,0,Screen.width*0.15f,Screen.height*0.1f),yes))
					Application.Quit();
				else if( GUI.Button(new Rect(Screen.width*0.5f,0,Screen.width*0.15f,Screen.height*0.1f),no)){
					Time.timeScale = 1;
					sure = false;
				}
	}
}
