/*
 * On the first frame only, within its first second, loads the preloader scene unless a preloader
 * key is stored. After one second it deletes that key on every frame.
 */
using UnityEngine;

[System.Serializable]
public class inceput : MonoBehaviour {

	public bool once = false;
	public float timp;
	public bool odata = false;
	
	// Update is called once per frame
	public void Update () {
		timp += Time.deltaTime;
		if (timp < 1) {
			if (!odata) {
				odata = true;
				if (!PlayerPrefs.HasKey ("preloader") && !once) {
					once = true;
					Application.LoadLevel ("preloader");
				}
			}
		} else {
			PlayerPrefs.DeleteKey ("preloader");
		}
		
	}
}
