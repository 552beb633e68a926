/*
 * Runs the start lights and the gear buttons. timp counts seconds from Start; OnGUI draws four
 * boxes red up to 2 s, yellow up to 3 s and green up to 3.5 s, then none, and da1, da2 and da3 let
 * each phase play its sound once. Clearing da3 starts the race: CubeBehaviour reads it as
 * porneste, the label turns from "N" to the gear number, and the shift buttons appear.
 * CubeBehaviour copies gear every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Gears : MonoBehaviour
{  
	public Texture2D shiftUp ;
	public Texture2D shiftDown ;
	public Texture2D red;
	public Texture2D yellow;
	public Texture2D green;

	public int gear ;
	public GameObject treaptaT;
	public float timp;
	public AudioClip sound1;
	public AudioClip sound2;
	public bool da1 = true;
	public bool da2 = true;
	public bool da3 = true;
	
	public GameObject guiblack;

	public virtual void Start()
	{
		guiblack = GameObject.Find ("guiblack");
	}

	public virtual void Update(){
		timp +=Time.deltaTime;
	}

	public virtual void OnGUI()
	{
		// Time.deltaTime is 0 while timeScale is 0, so nothing is drawn during the pause.
		if (Time.deltaTime !=0) {
			
			GUI.backgroundColor = new Color (0, 0, 0, 0);
			if (timp <= 2) {
				GUI.Box (new Rect (Screen.width * 0.5f - 2 * Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), red);
			
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), red);
			
				GUI.Box (new Rect (Screen.width * 0.5f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), red);
			
				GUI.Box (new Rect (Screen.width * 0.5f + Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), red);
				if (da1) {
					this.GetComponent<AudioSource> ().PlayOneShot (sound1);
					da1 = false;
				}
			} else if (timp > 2)
			if (timp <= 3) {
				GUI.Box (new Rect (Screen.width * 0.5f - 2 * Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), yellow);
				
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), yellow);
				
				GUI.Box (new Rect (Screen.width * 0.5f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), yellow);
				
				GUI.Box (new Rect (Screen.width * 0.5f + Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), yellow);

				if (da2) {
					this.GetComponent<AudioSource> ().PlayOneShot (sound1);
					da2 = false;
				}
			}
			else if (timp > 3)
			if (timp <= 3.5f) {
				GUI.Box (new Rect (Screen.width * 0.5f - 2 * Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), green);
					
				
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), green);
					
					
				GUI.Box (new Rect (Screen.width * 0.5f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), green);
					
					
				GUI.Box (new Rect (Screen.width * 0.5f + Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.2f), green);
				// da3 clears only on a call whose timp falls in (3, 3.5]; if timp passes 3.5
				// first, green is never drawn, da3 stays true and the label stays "N".
				if (da3) {
					this.GetComponent<AudioSource> ().PlayOneShot (sound2);
					da3 = false;
				}
			}
			
			if (da3)
				treaptaT.GetComponent<GUIText>().text = "N";
			else if (!da3) {
				treaptaT.GetComponent<GUIText>().text = string.Empty + gear;
				// The buttons vanish once the car's CubeBehaviour has prins; shift up is checked
				// only when shift down was not pressed in this call.
				if (!GameObject.Find ("Ferrari").GetComponent<CubeBehaviour>().prins)
				if (GUI.Button(new Rect (Screen.width * 0.2f, Screen.height * 0.5f, Screen.width/6.215f, Screen.height/1.382f), shiftDown)) {
					// Down only from 2 or more and up only from 6 or less, so from Main's start of
					// 1 gear stays within 1 to 7.
					if (gear >=2) {
						gear--;
						treaptaT.GetComponent<GUIText>().text = string.Empty + gear;
						GameObject.Find ("masina").GetComponent<Animation>().Play("gas");
					}
				} else if (GUI.Button(new Rect (Screen.width * 0.7f - Screen.width/12.43f, Screen.height * 0.5f, Screen.width/6.215f, Screen.height/1.382f), shiftUp))
					if (gear <=6) {
					gear++;
					treaptaT.GetComponent<GUIText>().text = string.Empty + gear;
						GameObject.Find ("masina").GetComponent<Animation>().Play("gas");
					}
			}
		}
	}
	
	public virtual void Main () {
		gear =1 ;
		treaptaT = GameObject.Find("Textul");
		treaptaT.GetComponent<GUIText>().material.color=Color.yellow;
		treaptaT.GetComponent<GUIText>().fontSize=20;
	}
}
