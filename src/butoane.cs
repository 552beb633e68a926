/*
 * Opens the store's publisher search page when OnMoreGames is invoked.
 */
using UnityEngine;
[System.Serializable]
public class butoane : MonoBehaviour {
	void OnMoreGames () {
		Application.OpenURL("market://search?q=pub:Sample+Publisher");
	}
	void Main () {
	
	}
}
