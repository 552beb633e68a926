/*
 * Drives the player's car every frame: it copies gear and the start flag from the Gears component
 * on "Gars", raises the shared static sped toward a per-gear cap, moves and steers by device tilt,
 * keeps the object inside a diagonal band, and runs a minutes.seconds timer shown in timpul. It
 * also advances thief, sets prins once "masina" passes it, and then enlarges the busted overlay. A
 * "finish" trigger saves the timer as the "scor" float and loads scene 2, and Rpm reads sped and
 * gear for its gauge.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CubeBehaviour : MonoBehaviour
{
	[System.NonSerialized]
	public static float sped;
	public float rotationSpeed = 2f;
	public float horizontalSpeed = 2f;
	public float verticalSpeed = 2f;
	public Texture2D icon;
	[System.NonSerialized]
	static public int gear =1;
	float rotAngle;
	Vector2 pivotPoint;
	public GameObject treaptaT;

	public float distanta;
	public float timer;
	public GameObject ferari;
	public GameObject timpul;
	public GameObject prefab;
	public bool increaseTime = true;
	public int ntimer ;
	public int inttimer;
	public string culoarea ;
	public string sstring = "10.30";
	public Texture2D sRosu;
	public Texture2D sAlb;
	public Texture2D sGalben;
	public Texture2D sNegru;
	public Texture2D sAlbastru;
	public Texture2D sPortocaliu;
	public bool porneste;
	public AudioClip sound1;
	public GameObject thief;
	public float translation;
	public GameObject busted;
	public bool prins;
	public bool odata = true;

	//=-=-=-=-=-=-=REFUELING=-=-=-=-=-=-=
	public GameObject refueling; //GUI Texture for refueling
	public Texture[] refuelFrame = new Texture[6]; //Animation frames
	public float refuelTime;
	public string adbanner;
	public string adinterstitial;
	public bool refueled;
	public int[] checkingTime = new int[10];
	public int w;
	public float t;
	//==========================
	
	public GameObject guiblack;

	public virtual void Start()
	{
		Rect rect = busted.GetComponent<GUITexture> ().pixelInset;
		rect.width = 0;
		busted.GetComponent<GUITexture> ().pixelInset = rect;
		// The default is written only on first run; the next line enables the renderer of the
		// object with the stored name, so that name must exist in the scene or Find returns null
		// and the call throws.
		if (!PlayerPrefs.HasKey ("car")) {
			PlayerPrefs.SetString("car","Sewrool");
			PlayerPrefs.Save ();
		}
		GameObject.Find (string.Empty + PlayerPrefs.GetString ("car")).GetComponent<Renderer> ().enabled = true;
		//=-=-=-=-=-=-=REFUELING=-=-=-=-=-=-=
		w = 0;
		refueling = GameObject.Find("refueling");
		refueling.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width * 0.2f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.5f);
		guiblack = GameObject.Find ("guiblack");

		//==========================
	}
	
	public virtual void Update()
	{
		// Caught only when "masina" is past thief on both x and z; odata moves "transparetn" to 10
		// units beyond masina on those axes just once, and prins is never cleared here.
		if (GameObject.Find ("masina").transform.position.x > thief.transform.position.x)
			if (GameObject.Find ("masina").transform.position.z > thief.transform.position.z) {
				prins = true;
				if (odata) {
					Vector3 vect = GameObject.Find ("transparetn").transform.position;
					vect.x = GameObject.Find ("masina").transform.position.x+10;
					GameObject.Find ("transparetn").transform.position = vect;
					Vector3 vect3 = GameObject.Find ("transparetn").transform.position;
					vect3.z = GameObject.Find ("masina").transform.position.z+10;
					GameObject.Find ("transparetn").transform.position = vect3;
					odata = false;
				}
			}
		if (prins) {
			Rect r = busted.GetComponent<GUITexture>().pixelInset;
			r.width = Screen.width*0.8f;
			busted.GetComponent<GUITexture>().pixelInset = r;
			
			Rect r4 = busted.GetComponent<GUITexture>().pixelInset;
			r4.height = Screen.height*0.5f;
			busted.GetComponent<GUITexture>().pixelInset = r4;
			
			Rect r2 = busted.GetComponent<GUITexture>().pixelInset;
			r2.x = Screen.width*0.1f;
			busted.GetComponent<GUITexture>().pixelInset = r2;
			
			Rect r3 = busted.GetComponent<GUITexture>().pixelInset;
			r3.y = Screen.height*0.2f;
			busted.GetComponent<GUITexture>().pixelInset = r3;
		}
		// translation still holds last frame's sped * deltaTime, so thief steps that amount less
		// 0.02 but at least 0.22, both times timeScale; sped 10 at 0.02 s gives 0.18, raised to
		// 0.22.
		thief.transform.Translate (0, Mathf.Max((translation -0.02f)*Time.timeScale,0.22f*Time.timeScale), 0);
		// porneste mirrors Gears.da3, true until the green light; while true the car does not move
		// forward and the timer is held, as the end of Update shows.
		porneste = GameObject.Find ("Gars").GetComponent<Gears> ().da3;

		if (culoarea=="rosu")
		{
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sRosu;
			GameObject.Find("459").gameObject.GetComponent<Renderer>().material.mainTexture = sRosu;
			
		}
		else if (culoarea=="galben"){
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sGalben;
			GameObject.Find("459").gameObject.GetComponent<Renderer>().material.mainTexture = sGalben;
		}
		else if (culoarea=="alb")
		{
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sAlb;
			GameObject.Find("459").gameObject.GetComponent<Renderer>().material.mainTexture = sAlb;
		}
		else if (culoarea=="portocaliu")
		{
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sPortocaliu;
			GameObject.Find("459").gameObject.GetComponent<Renderer>().material.mainTexture = sPortocaliu;
		}
		else if (culoarea=="negru")
		{
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sNegru;
			GameObject.Find("459").gameObject.GetComponent<Renderer>().material.mainTexture = sNegru;
		}
		else if (culoarea=="albastru")
		{
			GameObject.Find("458").gameObject.GetComponent<Renderer>().material.mainTexture = sAlbastru;
			GameObject.Find("459").gameObject.GetComponent<Renderer>().material.mainTexture = sAlbastru;
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if (increaseTime == true)
			timer += Time.deltaTime;
		else if (increaseTime == false)
			timer +=0;
		
		// 75.4 s gives ceil(1.26) - 1 = 1 minute and 75 - 60 = 15 seconds, shown "1.15"; 65 s
		// shows "1.05". At exactly 0 s inttimer is -1 and ntimer 60, and 59.7 s rounds to 60, so
		// both reach the ntimer == 60 case.
		inttimer =  (int)(Mathf.Ceil( timer/ 60)-1);
		ntimer = Mathf .RoundToInt( timer)-inttimer*60;
		
		// With no braces, the ntimer >= 10 branch is the nested if below, which shows 60 seconds
		// as the next minute with ".00".
		if (ntimer < 10)
			timpul.GetComponent<GUIText> ().text = string.Empty + inttimer + ".0" + ntimer;
		else if (ntimer >= 10)
		
		if (ntimer == 60)timpul.GetComponent<GUIText> ().text = string.Empty + (inttimer+1) + ".00";
		else timpul.GetComponent<GUIText> ().text = string.Empty + inttimer + "." + ntimer;
		
		float horizontal;
		// Keeps x <= z + 0.5 and z <= x + 3; touching either edge snaps the position back and,
		// each such frame, cuts sped by 0.1 if it is at least 1 or sets it to 1.
		if (gameObject.transform.position.x > gameObject.transform.position.z + 0.5f)
		{
			Vector3 position = gameObject.transform.position;
			position.x = gameObject.transform.position.z+0.5f;
			gameObject.transform.position = position;
			
			if (sped >= 1)
				sped -=0.1f;
			else if (sped < 1)
				sped = 1;

		}
		else if (gameObject.transform.position.z > gameObject.transform.position.x +3)
		{
			Vector3 position = gameObject.transform.position;
			position.z = gameObject.transform.position.x+3;
			gameObject.transform.position = position;
			if (sped >= 1)
				sped -=0.1f;
			else if (sped < 1)
				sped = 1;
		}
		gear = GameObject.Find ("Gars").GetComponent<Gears> ().gear;

		// Uses sped before this frame's acceleration; sped 8 in gear 1 gives (8.1 / 1.1) / 3.5 +
		// 0.15 ≈ 2.25, and timeScale 0 drops the pitch to 0.
		this.GetComponent<AudioSource> ().pitch = ((sped+0.1f)/(gear+0.1f)/3.5f+0.15f)*Time.timeScale;

		// Otherwise adds 0.3 / gear * (0.3 + gear / 10) each frame; gear / 10 is integer division,
		// 0 below gear 10, so gear 2 adds 0.045 until the cap of 16.
		if (sped >= gear*8 )
			sped = gear*8;
		else if (sped < gear*8)
			sped +=0.3f/gear*(0.3f+gear/10);

		translation= sped;
		// Tilt steering grows with speed toward 70 * acceleration.x; at translation 1 it is 35 *
		// acceleration.x, then scaled by deltaTime below.
		horizontal = Input.acceleration.x * 10 * translation*7/(translation+1);


		translation *=Time.deltaTime;

		if (this.gameObject.transform.rotation.y > 0.6f)
		{
			Quaternion rotation = gameObject.transform.rotation;
			rotation.y = 0.6f;
			gameObject.transform.rotation = rotation;
		}
		else if (this.gameObject.transform.rotation.y < 0.09f)
		{
			Quaternion rotation = gameObject.transform.rotation;
			rotation.y = 0.09f;
			gameObject.transform.rotation = rotation;
		}
		horizontal *=Time.deltaTime;

		if (!porneste) this.gameObject.transform.Translate(0, 0, translation);
		//Rotate the game object that this script currently is attached to
		this.transform.Rotate(0, horizontal, 0);
		
		if (porneste) increaseTime=false;
		else if (!porneste) increaseTime=true;
	}
	
	
	public virtual void  OnGUI()
	{
		// rotAngle is set after drawing, so the needle shows the previous call's sped; sped 16
		// gives (16 - 140) * 5 + 199 = -421 degrees.
		if (Time.timeScale != 0) {
			pivotPoint = new Vector2 (Screen.width*0.8f + Screen.width/6/2 + 1, Screen.height*0.3f - Screen.height/4.2f + Screen.height/7.8f*0.75f + 4);
		
			GUIUtility.RotateAroundPivot (rotAngle, pivotPoint); 
			GUI.DrawTexture (new Rect (Screen.width * 0.8f + Screen.width / 6 / 2 - Screen.width / 300, Screen.height * 0.3f - Screen.height / 4.2f + 4, Screen.height / 7.8f / 10, Screen.height / 7.8f), icon);

			rotAngle = ((sped - 140)) * 5 + 199;
		}

	}
	
	public virtual void  OnTriggerEnter( Collider other )
	{
		// Contact from lower x adds 0.5 to sped, from higher x resets it to 1; equal x does
		// neither and plays no sound. A finish trigger passes through this first.
		if (other.gameObject.transform.position.x < this.gameObject.transform.position.x)
		{
			this.GetComponent<AudioSource>().PlayOneShot(sound1);
			sped += 0.5f;
		}
		else if (other.gameObject.transform.position.x > this.gameObject.transform.position.x)
		{
			this.GetComponent<AudioSource>().PlayOneShot(sound1);
			sped = 1;
		}
		
		if ( other.tag ==  "finish" )
		{
			// prefab and a copy placed at 5000 on each axis both take the timer text as name, and
			// the copy's name is parsed as the score.
			prefab.name = string.Empty + timpul.GetComponent<GUIText>().text;
			GameObject go = Instantiate( prefab,   new Vector3( 5000, 5000, 5000 ),   this.transform.rotation ) as GameObject;

			go.name = string.Empty + timpul.GetComponent<GUIText>().text;
			// The score is the timer text parsed as a float, so "1.05" is saved as 1.05 in every locale; this
			// depends on the minutes.seconds format above.
			PlayerPrefs.SetFloat("scor",float.Parse(go.name, System.Globalization.CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
			increaseTime = false;
			Application.LoadLevel(2);
		}

	}
	
	//=-=-=-=-=-=-=REFUELING=-=-=-=-=-=-=
	public virtual void Refuel()
	{
		refueling.GetComponent<GUITexture>().enabled = true;
		if (refuelTime < 0.07f)
			refueling.GetComponent<GUITexture>().texture = refuelFrame[0];
		else if (refuelTime < 0.08f)
		{
			refueling.GetComponent<GUITexture>().texture = refuelFrame[1];
			refuelTime = 0.081f;
		}
		else if (refuelTime < 0.09f)
			refueling.GetComponent<GUITexture>().texture = refuelFrame[2];
		else if (refuelTime < 0.1f)
			refueling.GetComponent<GUITexture>().texture = refuelFrame[3];
		else if (refuelTime < 0.11f)
			refueling.GetComponent<GUITexture>().texture = refuelFrame[4];
		else if (refuelTime < 0.12f)
		{
			refueling.GetComponent<GUITexture>().texture = refuelFrame[5];
			refueled = true;
			Time.timeScale = 1;
			w ++;
			refueling.GetComponent<GUITexture>().enabled = false;
			refuelTime = 0;
		}
	}
	//==========================
	// Main function =-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-
	public virtual void Main () {
		ferari=GameObject.Find("Ferrari1");
		timpul=GameObject.Find("timp");
		timpul.GetComponent<GUIText>().fontSize=64;
		prefab= GameObject.Find("timpul");
		thief = GameObject.Find ("thief");
		busted = GameObject.Find ("busted");
		culoarea = GameObject.FindGameObjectWithTag ("transmite").name;
	}
	
	// -=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-
}
