/*
 * Main logs "da" and moves the "loadin" object to x = 1000, only when the loaded scene index is 3.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour {
	
	public bool isStart;
	public bool isPlayAgain;
	public bool isRace;
	public AudioClip sound1;
	public virtual void Main () {
		if (Application.loadedLevel==3) {
			print ("da");
			GameObject go = GameObject.Find ("loadin");
			Vector3 pos = go.gameObject.transform.position;
			pos.x = 1000;
			go.gameObject.transform.position = pos;
		}
	}
}
