/*
 * Runs a timed sequence driven by timp, the seconds summed from Time.deltaTime in Update: camera1
 * is shown before 13, camera2 from 13 to 14, camera3 from 14 to 19, and scene index 1 is loaded
 * after that. The object's own position follows the active camera. Its AudioSource plays clips at
 * set moments, each behind a bool that is cleared on first play. OnGUI reads the same timp to
 * place its text overlays.
 */
using UnityEngine;

[System.Serializable]
public class control : MonoBehaviour {

	public float timp;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject man;
	public bool canta = true;
	public AudioClip usa;
	public bool cantausa = true;
	public AudioClip getin;
	public bool urca = true;
	public bool trece = true;
	public AudioClip start;
	public bool incepe = true;
	public Texture2D text1;
	public Texture2D text2;

	// Use this for initialization
	public void Main () {
		timp = 0;
		man = GameObject.Find ("man");
		PlayerPrefs.SetInt ("movie", 1);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	public void Update () {
		timp += Time.deltaTime;
		if (timp < 13) {
			gameObject.transform.position = camera1.transform.position;
			// getin plays on the first frame at or past 8 seconds, and urca blocks it on every
			// later frame.
			if (timp >= 8 && urca) {
				GetComponent<AudioSource>().PlayOneShot (getin);
				urca = false;
			}
			camera1.GetComponent<Camera>().enabled = true;
			camera2.GetComponent<Camera>().enabled = false;
			camera3.GetComponent<Camera>().enabled = false;
		}
		else if (timp >= 13 && timp < 14) {
			camera1.GetComponent<Camera>().enabled = false;
			camera2.GetComponent<Camera>().enabled = true;
			camera3.GetComponent<Camera>().enabled = false;
			if (timp > 13 && cantausa) {
				gameObject.transform.position = camera2.transform.position; 
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().PlayOneShot (usa);
				cantausa = false;
			}
			if (timp >= 13.2f && incepe) {
				GetComponent<AudioSource>().PlayOneShot (start);
				incepe = false;
			}
		}
		else if (timp >= 14 && timp < 19) {
			if (timp >= 15 && canta) {
				GetComponent<AudioSource>().Play ();
				canta = false;
			}
			camera1.GetComponent<Camera>().enabled = false;
			camera2.GetComponent<Camera>().enabled = false;
			camera3.GetComponent<Camera>().enabled = true;
		}
		else if ( timp > 19 && trece == true) {
			Application.LoadLevel (1);
		}
	}

	public void OnGUI() {
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		GUI.backgroundColor = new Color (0, 0, 0, 0);
		// The box is 90% of the screen wide and centered (x = 0.5w - 0.45w). On a 1000-pixel-wide
		// screen it spans 50 to 950, in the band from 80% to 95% of the height.
		if (timp >= 9 && timp < 11.5f)
			GUI.Box (new Rect (Screen.width * 0.5f - Screen.width * 0.45f, Screen.height*0.8f, Screen.width * 0.9f, Screen.height * 0.15f), text1);
		else if (timp >= 11.5f && timp < 14)
			GUI.Box (new Rect (Screen.width * 0.5f - Screen.width * 0.45f, Screen.height*0.8f, Screen.width * 0.9f, Screen.height * 0.15f), text2);
	}
}
