/*
 * Main tints this object's renderer material yellow.
 */
using UnityEngine;
[System.Serializable]
public class text : MonoBehaviour {

	void Main () {
		GetComponent<Renderer>().material.color = Color.yellow;
	}
}
