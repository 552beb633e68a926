/*
 * Car showroom that persists across scenes. The object spins around its y axis while rot is set.
 * In scene index 3, six colour buttons retexture the "458" object and rename the object tagged
 * "transmite" to the colour name, which scene2 then copies onto its spawned prefab. Update
 * destroys ferari1 whenever scene 1 or 7 is active.
 */
using UnityEngine;
[System.Serializable]
public class showroom : MonoBehaviour {
	public bool rot;
	public float rotsped;
	public Texture2D	rosu,
						alb,
						galben,
						negru,
						albastru,
						portocaliu;
	public Texture2D 	sRosu,
						sAlb,
						sGalben,
						sNegru,
						sAlbastru,
						sPortocaliu;
	public string culoare;
	public Color orange, blue, black;
	public GameObject ferari1;
	
	/// <summary>
	/// These defaults are set in the constructor, so serialized inspector values replace them.
	/// </summary>
	public showroom(){
	rot = true;
	rotsped = 0.5f;
	}
	public void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	public float bcko = 0f;
	public float bcko2;
	void Update () {
			if (Application.loadedLevel==1 || Application.loadedLevel==7) Destroy(ferari1);
			// Rotation is per frame, not per second: 0.5 degrees a frame gives 30 degrees a second
			// at 60 frames per second.
			if (rot) gameObject.transform.Rotate(0f,rotsped,0f);
	}
	
	void OnGUI () {
		if (Application.loadedLevel==3){
		// The buttons form a grid of two columns and three rows. Columns start at 0.7w and 0.7w +
		// w/8.3; rows start at 0.35h and step by h/4.8. On a 1000x600 screen the columns start at
		// 700 and about 820, and the rows at 210, 335 and 460.
		if (GUI.Button (new Rect (Screen.width*0.7f,Screen.height*0.35f, Screen.width/11,Screen.height/7),rosu)){
			culoare = "rosu";
			// Every button sets the same three things: culoare, the texture on "458" and the
			// transmite name. The else-if chain handles at most one press per OnGUI call.
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sRosu;
			GameObject.FindGameObjectWithTag("transmite").name = culoare;
			}
		else if (GUI.Button (new Rect (Screen.width*0.7f+Screen.width/8.3f,Screen.height*0.35f, Screen.width/11,Screen.height/7),alb)){
			culoare = "alb";
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sAlb;
			GameObject.FindGameObjectWithTag("transmite").name = culoare;
			}
		else if (GUI.Button (new Rect (Screen.width*0.7f,Screen.height*0.35f+Screen.height/4.8f, Screen.width/11,Screen.height/7),galben)){
			culoare = "galben";
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sGalben;
			GameObject.FindGameObjectWithTag("transmite").name = culoare;
			
			}
		else if (GUI.Button (new Rect (Screen.width*0.7f+Screen.width/8.3f,Screen.height*0.35f+Screen.height/4.8f, Screen.width/11,Screen.height/7),negru)){
			culoare = "negru";
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sNegru;
			GameObject.FindGameObjectWithTag("transmite").name = culoare;
			}
		else if (GUI.Button (new Rect (Screen.width*0.7f,Screen.height*0.35f+Screen.height/4.8f+Screen.height/4.8f, Screen.width/11,Screen.height/7),albastru)){
			culoare = "albastru";
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sAlbastru;
			GameObject.FindGameObjectWithTag("transmite").name = culoare;
			}
		else if (GUI.Button (new Rect (Screen.width*0.7f+Screen.width/8.3f,Screen.height*0.35f+Screen.height/4.8f+Screen.height/4.8f, Screen.width/11,Screen.height/7),portocaliu)){
			culoare = "portocaliu";
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sPortocaliu;
			GameObject.FindGameObjectWithTag("transmite").name = culoare;
			}
			
		}
		
	}
	
	void Main () {
		// Main records galben as the colour name only; the texture and the transmite name change
		// only through the buttons.
		culoare = "galben";
		ferari1 = GameObject.Find("Ferrari1");
	}
}
