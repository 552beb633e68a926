/*
 * Shows the rounded distance between two scene objects found by name, and restarts the animation
 * on the object named sageata whenever it stops. Update recomputes dist every frame and OnGUI
 * draws it.
 */
using UnityEngine;

[System.Serializable]
public class distance : MonoBehaviour {

	public Font font1;
	public int dist;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		dist = Mathf.RoundToInt (Vector3.Distance (GameObject.Find ("Ferrari").transform.position, GameObject.Find ("thief").transform.position));
		print ("animation: " + GameObject.Find ("sageata").GetComponent<Animation>().isPlaying);
		if (!GameObject.Find ("sageata").GetComponent<Animation>().isPlaying)
			GameObject.Find ("sageata").GetComponent<Animation>().Play ();
	}

	public void OnGUI(){
		GUI.backgroundColor = new Color (0, 0, 0, 0); 
		GUI.skin.box.font = font1;
		// Each label is drawn twice in the same rectangle. The black copy is drawn first at a
		// slightly larger size, then the yellow one on top, so black shows around the yellow text.
		GUI.skin.box.fontSize = (int)(Screen.height * 0.041f);
		GUI.color = Color.black;
		GUI.Box(new Rect(Screen.width * 0.55f, Screen.height * 0.11f, Screen.width * 0.22f, Screen.height * 0.07f),"Distance:");
		
		GUI.Box(new Rect(Screen.width * 0.55f, Screen.height * 0.17f, Screen.width * 0.22f, Screen.height * 0.07f),"" + dist);
		GUI.color = Color.yellow;
		GUI.skin.box.fontSize = (int)(Screen.height * 0.04f);
		GUI.Box(new Rect(Screen.width * 0.55f, Screen.height * 0.11f, Screen.width * 0.22f, Screen.height * 0.07f),"Distance:");
		
		GUI.Box(new Rect(Screen.width * 0.55f, Screen.height * 0.17f, Screen.width * 0.22f, Screen.height * 0.07f),"" + dist);
		
	}
}
