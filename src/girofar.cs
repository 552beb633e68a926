/*
 * Alternates two lights. albastru's intensity changes by scade each frame and reverses direction
 * at 1 and at 0. rosu takes 1 minus that value, so one brightens as the other dims. The first rise
 * steps by 0.1 and later steps by 0.07.
 */
using UnityEngine;

[System.Serializable]
public class girofar : MonoBehaviour {

	public GameObject albastru;
	public GameObject rosu;
	public float scade;

	// Use this for initialization
	public girofar() {
		scade = 0.1f;
	}
	
	public void Start () {
		albastru.GetComponent<Light>().intensity = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		albastru.GetComponent<Light>().intensity += scade;
		if (albastru.GetComponent<Light>().intensity >= 1)
			scade = -0.07f;
		if (albastru.GetComponent<Light>().intensity <= 0)
			scade = 0.07f;
		rosu.GetComponent<Light>().intensity = 1 - albastru.GetComponent<Light>().intensity;
	}
	 public void Main(){
		albastru = GameObject.Find ("albastru");
		rosu = GameObject.Find ("rosu");
	}
}
