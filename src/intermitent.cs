/*
 * Blinks this object's renderer: hidden from 0 to 0.6 seconds, shown from 0.6 to 1.2, then timp
 * resets to 0 and the cycle repeats.
 */
using UnityEngine;

[System.Serializable]
public class intermitent : MonoBehaviour {

	public float timp;

	// Update is called once per frame
	public void Update () {
		timp += Time.deltaTime;
		if (timp > 0 && timp < 0.6f)
			gameObject.GetComponent<Renderer>().enabled = false;
		else if (timp > 0.6f && timp < 1.2f)
			gameObject.GetComponent<Renderer>().enabled = true;
		else if (timp > 1.2f)
			timp = 0;

	}
}
