/*
 * Race button for the car selection scene. A press spawns a copy of prefab far away, named after
 * the object tagged "transmite", plays a sound and starts a timer. Between 1.5 and 2 seconds the
 * "loadin" object is moved to x 0.53, and from 5 seconds on the "share" scene is loaded. Each
 * frame Update also destroys one object tagged "timee" if it finds one.
 */
using UnityEngine;
[System.Serializable]
public class scene2 : MonoBehaviour {
	public Texture2D race;
	public AudioClip sound1;
	
	public bool @bool = false,played =false ;
	public float timppp;
	void Update () {
		if (played)
			timppp+= Time.deltaTime;
			
		// The window is half a second wide, so the move repeats every frame inside it; from 2 up
		// to 5 seconds nothing happens.
		if (timppp >= 1.5f && timppp < 2) {
			Vector3 pozitiaLoadin = GameObject.Find("loadin").gameObject.transform.position;
			pozitiaLoadin.x = 0.53f;
			GameObject.Find("loadin").gameObject.transform.position = pozitiaLoadin;
		} else
			if (timppp >=5) Application.LoadLevel("share");
			
		
			
		
		if (GameObject.FindGameObjectWithTag("timee")) Destroy (GameObject.FindGameObjectWithTag("timee"));
		
	}
	public Transform prefab;
	void OnGUI () {
		GUI.backgroundColor = new Color (0,0,0,0);
		if (GUI.Button(new Rect (Screen.width*0.3f, Screen.height*0.7f, Screen.width*0.25f, Screen.height/5.33f),race)){
				// Both prefab and the instance take the name of the "transmite" object, which
				// showroom sets to the chosen colour.
				prefab.name = GameObject.FindGameObjectWithTag("transmite").name;
				// The copy is spawned at 5000 on every axis, far from the visible scene.
				Transform instance = (Transform)Instantiate(prefab, new Vector3(5000, 5000, 5000), transform.rotation);
				instance.name = GameObject.FindGameObjectWithTag("transmite").name;
				@bool = true;
				GetComponent<AudioSource>().PlayOneShot(sound1);
				played=true;
		}
	}
	void Main () {
	// In scene index 3, Main parks "loadin" at x 1000; the timer in Update later brings it back to
	// 0.53.
	if (Application.loadedLevel==3){
			GameObject loadin = GameObject.Find("loadin");
			Vector3 pozitiaLoadin = loadin.gameObject.transform.position;
			pozitiaLoadin.x = 1000;
			loadin.gameObject.transform.position = pozitiaLoadin;
		}	
	}
}
