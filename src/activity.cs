/*
 * Keeps career state across scenes and drives the race choice, the loading wait and the result
 * reward. In scene 1 Update copies cash, xp, car and score from PlayerPrefs into fields, seeding
 * any missing key first. In scene 2 OnGUI sets arata from three buttons and, if carac is not N/A,
 * starts loading, after which Update loads scene 3 once gonext reaches 9.5 seconds. In scene 4
 * stat and arata pick the reward, paid once through plus, which is set again whenever scene 2 is
 * drawn.
 */
using UnityEngine;

[System.Serializable]
public class activity : MonoBehaviour {
public Font font1;

public Texture2D dk;
public Texture2D choose;
public Texture2D ks;
public Texture2D dm;
public GameObject carbon;
public string arata;
public Texture2D race;
public Texture2D nocar;
public bool nocardis;
public float time;
public Texture2D showroom;
public string stat;
public GameObject enemy;
public Texture2D done;
public bool plus = true;
public int cashac;
public int xpac;
public string carac;
public int score;
public bool loading;
public Texture2D load;
public Texture2D lost;
public Texture2D win;
public Texture2D loceas;
public Texture2D locmed;
public Texture2D lochar;
public Texture2D bifat;
public AudioClip enginesound; 
public float gonext;
public GameObject guiblack;
public void Start() {
guiblack = GameObject.Find("guiblack");}


public void Awake () {
DontDestroyOnLoad (gameObject);

}

public void Update () {

// While the loading box shows, frame time adds up in gonext, once a frame. After about 9.5 seconds
// the race scene loads, and the counter resets so it fires only once.
if(loading)
gonext=gonext+Time.deltaTime;
// Resetting gonext to 0 makes the load fire once per wait.
if(gonext>=9.5f)
{
Application.LoadLevel(3);
gonext = 0;
}

if(Application.loadedLevel!=2)
loading=false;

if(Application.loadedLevel==1)
{
// Runs every frame in scene 1: a missing key is seeded and saved (cash 10000, xp 0, car N/A, score
// 10000), otherwise the stored value is read into the field that rewards later add to.
if(!PlayerPrefs.HasKey("cash"))
{
print("iara nu are cash");
cashac = 10000;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
}
else
if(PlayerPrefs.HasKey("cash"))
 cashac = PlayerPrefs.GetInt("cash");
 
if(!PlayerPrefs.HasKey("xp"))
{
print("iara nu are xp");
xpac = 0;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
}
else
if(PlayerPrefs.HasKey("xp"))
 xpac = PlayerPrefs.GetInt("xp");
 
 if(!PlayerPrefs.HasKey("car")){
print("iara nu are masina");
carac = "N/A";
PlayerPrefs.SetString("car",carac);
PlayerPrefs.Save();
}
else
if(PlayerPrefs.HasKey("car"))
 carac = PlayerPrefs.GetString("car");

 if(!PlayerPrefs.HasKey("score"))
{
print("iara nu are score");
score = 10000;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
}
else
if(PlayerPrefs.HasKey("score"))
 score = PlayerPrefs.GetInt("score");
}

if(nocardis)
time += Time.deltaTime;
// The no-car message lasts just over 2 seconds of frame time. This else pairs with time>2, so stat
// is cleared in scene 1 on every frame except the one that ends the message.
if(time>2)
{
nocardis = false;
time = 0;
}
else
if(Application.loadedLevel==1)
{
stat = null;
}
}
public void OnGUI () {

// Casting these to int truncates toward zero, so both depths set below are 0.
var z1 = -0.6f;
var z2 = -0.9f;
// Nothing is drawn while Time.timeScale is 0.
if(Time.timeScale!=0)
{
GUI.backgroundColor = new Color(0,0,0,0);
// Font size follows screen width: 1280 pixels gives 35.
GUI.skin.box.fontSize=(int)(Screen.width *0.028f);
GUI.skin.box.fontStyle=FontStyle.Normal;
GUI.skin.box.font=font1;
GUI.skin.box.alignment=TextAnchor.UpperLeft;
GUI.color = Color.black;
// The header reads PlayerPrefs directly, so it shows saved values even before scene 1 fills the
// fields; it is hidden in scenes 0 and 5.
if(Application.loadedLevel!=5 && Application.loadedLevel!=0){
GUI.Box(new Rect(Screen.width*0.31f,-Screen.height*0.01f,Screen.width*0.33f,Screen.height*0.1f),"cash: "+PlayerPrefs.GetInt("cash"));
GUI.Box(new Rect(Screen.width*0.65f,-Screen.height*0.01f,Screen.width*0.33f,Screen.height*0.1f),"car: "+PlayerPrefs.GetString("car"));
}
GUI.skin.box.fontSize=Screen.width/18;
if(Application.loadedLevel==2)
{
GUI.depth = (int)z1;
GUI.color = Color.white;
GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.08f,Screen.width*0.4f,Screen.height*0.2f),choose);
GUI.Box(new Rect(Screen.width*0.25f,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.1f),loceas);
GUI.Box(new Rect(Screen.width*0.36f,Screen.height*0.25f,Screen.width*0.15f,Screen.height*0.1f),locmed);
GUI.Box(new Rect(Screen.width*0.67f,Screen.height*0.28f,Screen.width*0.15f,Screen.height*0.1f),lochar);
// The else-if chain takes at most one choice per frame; arata keeps it across frames, and the
// blocks below draw the marker and race button for it.
if(GUI.Button(new Rect(Screen.width*0.38f,Screen.height*0.33f,Screen.width*0.30f,Screen.height*0.38f),dk))
{
arata = "dk";
}
else
if(GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.38f,Screen.width*0.30f,Screen.height*0.38f),ks))
{
arata = "ks";
}
else
if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.38f,Screen.width*0.30f,Screen.height*0.38f),dm))
{
arata = "dm";
}
		
if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.725f,Screen.width*0.25f,Screen.height*0.2f),showroom))
{
Application.LoadLevel(1);
}
}
GUI.skin.box.fontSize=Screen.width/30;
GUI.skin.box.alignment=TextAnchor.UpperLeft;
if(arata=="dk" && Application.loadedLevel==2)
{
GUI.color = Color.white;
GUI.Box(new Rect(Screen.width*0.52f,Screen.height*0.24f,Screen.width*0.1f,Screen.height*0.1f),bifat);
if(GUI.Button(new Rect(Screen.width*0.71f,Screen.height*0.725f,Screen.width*0.25f,Screen.height*0.2f),race))
{
// While carac is N/A the nocar box shows instead; otherwise loading starts the 9.5 second wait in
// Update.
if(carac!="N/A")
{
loading=true;
GetComponent<AudioSource>().PlayOneShot(enginesound);
Handheld.Vibrate();
Handheld.Vibrate();

}
else
if(carac=="N/A")
{
nocardis = true;
}
}

}
else
if(arata=="ks" && Application.loadedLevel==2)
{
GUI.color = Color.white;
GUI.Box(new Rect(Screen.width*0.18f,Screen.height*0.28f,Screen.width*0.1f,Screen.height*0.1f),bifat);
if(GUI.Button(new Rect(Screen.width*0.71f,Screen.height*0.725f,Screen.width*0.25f,Screen.height*0.2f),race))
{
if(carac!="N/A")
{
loading=true;
GetComponent<AudioSource>().PlayOneShot(enginesound);
Handheld.Vibrate();
Handheld.Vibrate();
}
else
if(carac=="N/A")
{
nocardis = true;
}
}
}
else
if(arata=="dm" && Application.loadedLevel==2)
{
GUI.color = Color.white;
GUI.Box(new Rect(Screen.width*0.82f,Screen.height*0.29f,Screen.width*0.1f,Screen.height*0.1f),bifat);
if(GUI.Button(new Rect(Screen.width*0.71f,Screen.height*0.725f,Screen.width*0.25f,Screen.height*0.2f),race))
{
if(carac!="N/A"){
loading=true;
GetComponent<AudioSource>().PlayOneShot(enginesound);
Handheld.Vibrate();
Handheld.Vibrate();
}
else
if(carac=="N/A")
{
nocardis = true;
}
}
}

GUI.skin.box.alignment=TextAnchor.MiddleCenter;
if(Application.loadedLevel==4)
{
// Rewards by arata: win ks +5 xp and +1500 cash and score, dk +10 and +2000, dm +15 and +5000;
// loss ks +2 and +25, dk +3 and +50, dm +4 and +75. A dk win from 10000 cash saves 12000.
if(stat=="winner"){
if(arata=="ks" && plus)
{
xpac +=5;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
cashac +=1500;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
score +=1500;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
// OnGUI runs several times a frame, so clearing plus stops the reward repeating until scene 2 sets
// it again.
plus=false;
}
else
if(arata=="dk" && plus)
{
xpac +=10;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
cashac +=2000;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
score +=2000;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
plus=false;
}
else
if(arata=="dm" && plus)
{
xpac +=15;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
cashac +=5000;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
score +=5000;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
plus=false;
}
GUI.skin.box.fontSize=Screen.width/19;
GUI.color = new Color32(0,120,255,255);
// Looks up the object named rezultat on every GUI call and puts the win texture on its material.
GameObject.Find("rezultat").gameObject.GetComponent<Renderer>().material.mainTexture = win;

}
else
if(stat=="loser")
{
if(arata=="ks" && plus)
{
xpac +=2;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
cashac +=25;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
score +=25;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
plus=false;
}
else
if(arata=="dk" && plus)
{
xpac +=3;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
cashac +=50;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
score +=50;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
plus=false;
}
else
if(arata=="dm" && plus)
{
xpac +=4;
PlayerPrefs.SetInt("xp",xpac);
PlayerPrefs.Save();
cashac +=75;
PlayerPrefs.SetInt("cash",cashac);
PlayerPrefs.Save();
score +=75;
PlayerPrefs.SetInt("score",score);
PlayerPrefs.Save();
plus=false;
}
GUI.skin.box.fontSize=Screen.width/19;
GUI.color = new Color32(255,50,0,255);
GameObject.Find("rezultat").gameObject.GetComponent<Renderer>().material.mainTexture = lost;
}
GUI.color = Color.white;
if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.7f,Screen.width*0.2f,Screen.width*0.12f),done))
{
Application.LoadLevel(5);
}
}
if(Application.loadedLevel==2)
plus = true;
if(loading)
{
GUI.depth = -3;
	GUI.Box(new Rect(Screen.width*0.275f,Screen.height*0.45f,Screen.width*0.45f,Screen.height*0.25f),load);
}
if(nocardis)
{
GUI.depth = (int)z2;
// Left edge is 0.35 of the width: half the width less 0.15.
GUI.Box(new Rect((Screen.width*0.5f)-(Screen.width*0.15f),Screen.height*0.5f,Screen.width*0.4f,Screen.height*0.2f),nocar);
GUI.depth = 0;
}
}
}
/// <summary>
/// Sets arata to none, which matches none of the three choices, so no marker or race button is
/// drawn.
/// </summary>
public void Main () {
arata = "none";
}
}
