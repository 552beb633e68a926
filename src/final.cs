/*
 * Scores a finished run from num, the time parsed from the name of the object tagged timee. Main
 * records num as the best time when it beats the stored one. Start turns num into a rating text
 * and a cash reward, saves num as scor, and fills the GUIText labels.
 */
using UnityEngine;

[System.Serializable]
public class final : MonoBehaviour {

	public GameObject scor;
	public GameObject scorul;
	public GameObject rat;
	public string ratie;
	public float num;
	public GameObject best;
	
	// Use this for initialization
	public void Start () {
		if (num < 2) {
			PlayerPrefs.SetFloat ("level2", num);
			PlayerPrefs.Save();
		}
		// Bands are checked from the fastest time upward, and lower times earn more cash. For
		// example, num 2.4 falls in (2.3, 2.45], giving "well done" and adding 4500 to the stored
		// cash, which reads as 0 when the key is absent.
		if (num <= 2.3f) {
			ratie = "excellent";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+6000);
			PlayerPrefs.Save();
		}
		else if (num > 2.3f && num <= 2.45f) {
			ratie = "well done";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+4500);
			PlayerPrefs.Save();
		}
		else if (num > 2.45f && num <= 3) {
			ratie = "very good";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+3800);
			PlayerPrefs.Save();
		}
		else if (num > 3 && num <= 3.5) {
			ratie = "good";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+3000);
			PlayerPrefs.Save();
		}
		else if (num > 3.5 && num <= 4) {
			ratie = "acceptable";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+2500);
			PlayerPrefs.Save();
		}
		else if (num > 4 && num <= 4.5){
			ratie = "quite good";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+2000);
			PlayerPrefs.Save();
		}
		else if (num > 4.5 && num <= 5){
			ratie = "not bad";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1500);
			PlayerPrefs.Save();
		}
		else if (num > 5) {
			ratie = "bad";
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1000);
			PlayerPrefs.Save();
		}
		PlayerPrefs.SetFloat ("scor",num);
		PlayerPrefs.Save ();
		// The label shows the timer object's name directly, the same string Main parses into num.
		scorul.GetComponent<GUIText>().text = "Your time: " + scor.name;
		rat.GetComponent<GUIText>().text = "Rating: " + ratie;
	}

	public void Main(){
		scor = GameObject.FindGameObjectWithTag ("timee");
		scorul = GameObject.Find ("scorul");
		rat = GameObject.Find ("rating");
		best = GameObject.Find ("best");
		// Best-time bookkeeping runs only in scene index 2, and a missing best key is simply
		// filled with num.
		if (Application.loadedLevel == 2) {
			// InvariantCulture parses a name such as 2.41 with a dot decimal separator whatever
			// the device locale.
			num = float.Parse (scor.name, System.Globalization.CultureInfo.InvariantCulture);
			if (PlayerPrefs.HasKey ("best")) {
				if (num < PlayerPrefs.GetFloat ("best")) {
					PlayerPrefs.SetFloat ("best", num);
					PlayerPrefs.Save ();
				}
			} else if (!PlayerPrefs.HasKey ("best")) {
				PlayerPrefs.SetFloat ("best", num);
				PlayerPrefs.Save ();
			}
			best.GetComponent<GUIText>().text = "Best time: " + PlayerPrefs.GetFloat ("best");
		}	
	}
}
