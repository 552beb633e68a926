/*
 * Counts elapsed time and, once it passes four seconds, loads the "garage" scene a single time,
 * with odata keeping it from repeating.
 */
using UnityEngine;

[System.Serializable]
public class next : MonoBehaviour {
	public float timp;
	public bool odata;
	public next(){odata=true;}

	void Update () {
		timp+= Time.deltaTime;
		if (timp >4 && odata==true){
			Application.LoadLevel("garage");
			odata =false;
		}
	}
	void Main () {
	
	}
}
