/*
 * Draws a rev needle and a shift hint from CubeBehaviour's static sped and gear, which Update
 * copies into viteza and treapta, passing sped through the object field cubul. OnGUI draws nothing
 * while timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Rpm : MonoBehaviour  {
	
	// rotAngle2
	float rotAngle2;
	Vector2 pivotPoint2;
	public Texture2D icon2;
	public float ppx=108.86f;
	public int ppy=97 ;
	public object cubul ;
	public float viteza;
	public int treapta;
	public int stubul;
	public string msg = string.Empty;
	public Font font1;
	
	public GameObject guiblack;

	public virtual void Start()
	{
		guiblack = GameObject.Find ("guiblack");
	}

	public virtual void Update(){
		cubul=CubeBehaviour.sped;
		stubul=CubeBehaviour.gear;
		viteza= System.Convert.ToSingle(cubul);
		treapta=stubul;
	}
	
	public virtual void  OnGUI(){

		if (Time.timeScale != 0) {
			if (msg == "SHIFT DOWN")
				GUI.color = Color.red;
			else if (msg == "SHIFT UP")
				GUI.color = Color.green;
			GUI.backgroundColor = new Color (0, 0, 0, 0);
			GUI.skin.box.font = font1;
			GUI.skin.box.fontSize = (int)(Screen.height * 0.041f);
			GUI.Box (new Rect (Screen.width * 0.02f, Screen.height * 0.36f, Screen.width * 0.22f, Screen.height * 0.07f), msg);
		
			GUI.color = Color.white;	
			pivotPoint2 = new Vector2 (Screen.width * 0.05f + Screen.width / 6 / 2, Screen.height * 0.3f - Screen.height / 4.5f + Screen.height / 7.8f * 0.75f);
		
			GUIUtility.RotateAroundPivot (rotAngle2, pivotPoint2);
			GUI.DrawTexture (new Rect (Screen.width * 0.05f + Screen.width / 6 / 2 + 3 - Screen.width / 120, Screen.height * 0.3f - Screen.height / 4.5f, Screen.height / 7.8f / 10, Screen.height / 7.8f), icon2);

			// Needle angle is -135 + (viteza + 0.1) / (treapta + 0.1) * 30; at 80 or more it stops
			// updating and SHIFT UP shows unless the label is "N", as sped 16 in gear 2 gives
			// about 95. Otherwise the * 20 form below -70 asks to shift down, as sped 2 in gear 3
			// gives about -121.
			if (-135 + (viteza + 0.1f) / (treapta + 0.1f) * 30 >= 80) {
				if (GameObject.Find ("Gars").GetComponent<Gears> ().treaptaT.GetComponent<GUIText> ().text != "N")
					msg = "SHIFT UP";
			} else if (-135 + (viteza + 0.1f) / (treapta + 0.1f) * 20 < 80) {
				rotAngle2 = -135 + (viteza + 0.1f) / (treapta + 0.1f) * 30;
				if (GameObject.Find ("Gars").GetComponent<Gears> ().treaptaT.GetComponent<GUIText> ().text != "N") {
					if (-135 + (viteza + 0.1f) / (treapta + 0.1f) * 20 < -70)
						msg = "SHIFT DOWN";
					else
						msg = string.Empty;
				} else
					msg = string.Empty;
			}
		}
	}
	// Main function =-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-
	public virtual void Main () {
	
	}
	
	// -=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-
}
