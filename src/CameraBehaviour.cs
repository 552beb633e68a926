/*
 * Runs a car purchase screen: the main camera glides along z between six stops, and the GUI offers
 * previous, next, buy and done buttons. Main loads cash, xp and score from PlayerPrefs, writing
 * defaults on first run, and sets the camera's viewing angle. Update then eases the camera toward
 * the z in pozitia and expires the two timed notices. OnGUI uses pozitia to choose the picture,
 * price and purchase terms shown. A purchase writes car, cash and xp back to PlayerPrefs.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraBehaviour : MonoBehaviour
{
	public Texture2D next;
	public Texture2D prev;
	public bool turnLeft;
	public bool turnRight;
	public float positia;
	/// <summary>
	/// Target z of the camera and the key for the shown car: it moves in steps of 25 through -112,
	/// -87, -62, -37, -12 and 13, and each value matches one purchase branch in OnGUI.
	/// </summary>
	public int pozitia = - 112;
	public Texture2D buy;
	public Texture2D ferrasti;
	public Texture2D tisubhi;
	public Texture2D spedas;
	public Texture2D lapellini;
	public Texture2D bokawe;
	public Texture2D cahovell;
	public Font font1;
	public Texture2D price10;
	public Texture2D price15;
	public Texture2D price18;
	public Texture2D price50;
	public Texture2D price80;
	public Texture2D price100;
	public Texture2D carrating;
	public Texture2D star;
	public string car = "no car";
	/// <summary>
	/// Main fills these from PlayerPrefs or defaults; a purchase spends cash and adds xp, saving
	/// both at once.
	/// </summary>
	public int cash;
	public int score;
	public GameObject lighta;
	public Texture2D rat10;
	public Texture2D rat85;
	public Texture2D rat7;
	public Texture2D rat6;
	public Texture2D rat5;
	public Texture2D rat45;
	public bool loading;
	public Texture2D load;
	public GameObject guiblack;
	public Texture2D aint;
	/// <summary>
	/// display shows the aint notice and display2 the purchased notice; time and time2 count how
	/// long each has been up, and Update clears a flag once its timer reaches 2 seconds.
	/// </summary>
	public bool display;
	public bool display2;
	public float time;
	public float time2;
	public Texture2D purchased;
	public int xp;
	public Texture2D done;
	public virtual void Start()
	{
		guiblack = GameObject.Find("guiblack");
	}
	
	
	
	public virtual void Update()
	{
		// Each frame the camera covers deltaTime*3 of the remaining distance to (-19, 15,
		// pozitia); at 60 fps that is about 5% per frame, so it eases in rather than jumping.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,new Vector3(- 19,15,pozitia),Time.deltaTime * 3);
		
		if(display)
		{
			time += Time.deltaTime;
		}
		// A press resets time to 0 as it raises display, so the notice lasts 2 seconds from the
		// latest press; afterwards time stays at or past 2 until the next reset.
		if(time >= 2)
		{
			display = false;
		}
		
		if(display2)
		{
			time2 += Time.deltaTime;
		}
		if(time2 >= 2)
		{
			display2 = false;
		}
		
	}
	
	
	public virtual void OnGUI()
	{
		
		
		// Casting -0.7 to int truncates toward zero, so GUI.depth becomes 0.
		var nr = - 0.7f;
		
		
		// Nothing is drawn while deltaTime is 0, as when timeScale is 0.
		if(Time.deltaTime != 0)
		{
			// A fully transparent background leaves buttons and boxes showing only their textures.
			GUI.backgroundColor = new Color(0,0,0,0);
			GUI.depth = (int)nr;
			
			if(loading)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - Screen.width * 0.15f,Screen.height * 0.5f,Screen.width * 0.4f,Screen.height * 0.2f),load);
			}
			
			if(display)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - Screen.width * 0.15f,Screen.height * 0.25f,Screen.width * 0.4f,Screen.height * 0.2f),aint);
			}
			
			if(display2)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - Screen.width * 0.15f,Screen.height * 0.5f,Screen.width * 0.4f,Screen.height * 0.2f),purchased);
			}
			
			// These settings change the shared box style, so they also apply to boxes drawn
			// earlier in the next frame.
			GUI.skin.box.alignment = TextAnchor.UpperLeft;
			GUI.skin.box.fontSize = Screen.width / 30;
			GUI.skin.box.fontStyle = FontStyle.Bold;
			GUI.skin.box.font = font1;
			
			
			// Prev appears only from -87 upward, and next only up to -12, so 25-unit steps keep
			// pozitia on the six stops; from -112, five presses of next reach 13, where the button
			// disappears.
			if(pozitia >= - 111)
			if(GUI.Button(new Rect(Screen.width * 0.05f,Screen.height * 0.625f,Screen.width * 0.2f,Screen.width * 0.1f),prev))
			{
				pozitia -= 25;
			}
			
			
			if(pozitia <= 12)
			if(GUI.Button(new Rect(Screen.width * 0.78f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),next))
			{
				pozitia += 25;
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.78f,Screen.height * 0.625f,Screen.width * 0.2f,Screen.width * 0.12f),done))
			{
				// Raises loading so the load image is drawn, then loads the scene named gogu.
				loading = true;
				Application.LoadLevel("gogu");
			}
			
			// Every stop follows one pattern. Buy succeeds when cash covers the price: it saves
			// the car name, the reduced cash and the raised xp, and raises the purchased notice;
			// otherwise it raises the aint notice. The car picture and price image then go top
			// left. This stop costs 100000 and gives 50 xp.
			if(pozitia == 13)
			{
				
				if(GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),buy))
				{
					// With cash 120000, buying here saves 20000 and adds 50 xp; with 90000 only
					// the aint notice appears.
					if(cash >= 100000)
					{
						car = "Fiorria";
						PlayerPrefs.SetString("car",car);
						PlayerPrefs.Save();
						cash -= 100000;
						PlayerPrefs.SetInt("cash",cash);
						PlayerPrefs.Save();
						xp += 50;
						PlayerPrefs.SetInt("xp",xp);
						PlayerPrefs.Save();
						display2 = true;
						time2 = 0;
					}
					else
					if(cash < 100000)
					{
						display = true;
						time = 0;
					}
				}
				
				
				GUI.Box(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.4f,Screen.width * 0.2f),ferrasti);
				
				GUI.Box(new Rect(Screen.width * 0.04f,Screen.height * 0.2f,Screen.width * 0.25f,Screen.height * 0.18f),price100);
				
				
			}
			else
			
			if(pozitia == - 87)
			{
				// This stop costs 80000 and gives 40 xp.
				if(GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),buy))
				{
					if(cash >= 80000)
					{
						car = "Lorgwinn";
						PlayerPrefs.SetString("car",car);
						PlayerPrefs.Save();
						cash -= 80000;
						PlayerPrefs.SetInt("cash",cash);
						PlayerPrefs.Save();
						xp += 40;
						PlayerPrefs.SetInt("xp",xp);
						PlayerPrefs.Save();
						display2 = true;
						time2 = 0;
					}
					else
					if(cash < 80000)
					{
						display = true;
						time = 0;
					}
				}
				
				
				GUI.Box(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.4f,Screen.width * 0.2f),lapellini);
				
				GUI.Box(new Rect(Screen.width * 0.04f,Screen.height * 0.2f,Screen.width * 0.25f,Screen.height * 0.18f),price80);
			}
			else
			
			if(pozitia == - 112)
			{
				// The starting stop costs 15000 and gives 10 xp; a new player's default 10000 cash
				// falls short of it.
				if(GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),buy))
				{
					if(cash >= 15000)
					{
						car = "Nexion";
						PlayerPrefs.SetString("car",car);
						PlayerPrefs.Save();
						cash -= 15000;
						PlayerPrefs.SetInt("cash",cash);
						PlayerPrefs.Save();
						xp += 10;
						PlayerPrefs.SetInt("xp",xp);
						PlayerPrefs.Save();
						display2 = true;
						time2 = 0;
					}
					else
					if(cash < 15000)
					{
						display = true;
						time = 0;
					}
				}
				
				
				GUI.Box(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.4f,Screen.width * 0.2f),bokawe);
				
				GUI.Box(new Rect(Screen.width * 0.04f,Screen.height * 0.2f,Screen.width * 0.25f,Screen.height * 0.18f),price15);
			}
			else
			
			if(pozitia == - 62)
			{
				// This stop costs 18000 and gives 10 xp.
				if(GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),buy))
				{
					if(cash >= 18000)
					{
						car = "Bewner";
						PlayerPrefs.SetString("car",car);
						PlayerPrefs.Save();
						cash -= 18000;
						PlayerPrefs.SetInt("cash",cash);
						PlayerPrefs.Save();
						xp += 10;
						PlayerPrefs.SetInt("xp",xp);
						PlayerPrefs.Save();
						display2 = true;
						time2 = 0;
					}
					else
					if(cash < 18000)
					{
						display = true;
						time = 0;
					}
				}
				
				
				GUI.Box(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.4f,Screen.width * 0.2f),cahovell);
				
				GUI.Box(new Rect(Screen.width * 0.04f,Screen.height * 0.2f,Screen.width * 0.25f,Screen.height * 0.18f),price18);
			}
			else
			
			if(pozitia == - 37)
			{
				// This stop costs 50000 and gives 25 xp.
				if(GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),buy))
				{
					if(cash >= 50000)
					{
						car = "DeKram";
						PlayerPrefs.SetString("car",car);
						PlayerPrefs.Save();
						cash -= 50000;
						PlayerPrefs.SetInt("cash",cash);
						PlayerPrefs.Save();
						xp += 25;
						PlayerPrefs.SetInt("xp",xp);
						PlayerPrefs.Save();
						display2 = true;
						time2 = 0;
					}
					else
					if(cash < 50000)
					{
						display = true;
						time = 0;
					}
				}
				
				
				GUI.Box(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.4f,Screen.width * 0.2f),spedas);
				
				GUI.Box(new Rect(Screen.width * 0.04f,Screen.height * 0.2f,Screen.width * 0.25f,Screen.height * 0.18f),price50);
			}
			else
			
			if(pozitia == - 12)
			{
				// This stop costs 10000 and gives 5 xp; the default 10000 cash covers it exactly
				// and leaves 0.
				if(GUI.Button(new Rect(Screen.width * 0.15f - Screen.width * 0.1f,Screen.height * 0.5f,Screen.width * 0.2f,Screen.width * 0.1f),buy))
				{
					if(cash >= 10000)
					{
						car = "Sewrool";
						PlayerPrefs.SetString("car",car);
						PlayerPrefs.Save();
						cash -= 10000;
						PlayerPrefs.SetInt("cash",cash);
						PlayerPrefs.Save();
						xp += 5;
						PlayerPrefs.SetInt("xp",xp);
						PlayerPrefs.Save();
						display2 = true;
						time2 = 0;
					}
					else
					if(cash < 10000)
					{
						display = true;
						time = 0;
					}
				}
				
				
				GUI.Box(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 0.4f,Screen.width * 0.2f),tisubhi);
				
				GUI.Box(new Rect(Screen.width * 0.04f,Screen.height * 0.2f,Screen.width * 0.25f,Screen.height * 0.18f),price10);
			}
		}
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// On first run writes defaults of 10000 cash, 0 xp and 10000 score and saves them, so later
	/// reads find the keys. Then moves the camera one easing step toward (-19, 16, -113) and sets
	/// its fixed angle; Update steers the position from then on.
	/// </summary>
	public virtual void Main()
	{
		
		
		lighta = GameObject.Find("light");
		
		if(!PlayerPrefs.HasKey("cash"))
		{
			cash = 10000;
			print("nu are cash");
			PlayerPrefs.SetInt("cash",cash);
			PlayerPrefs.Save();
		}
		else
		if(PlayerPrefs.HasKey("cash"))
		{
			cash = PlayerPrefs.GetInt("cash");
		}
		
		
		
		
		if(!PlayerPrefs.HasKey("xp"))
		{
			xp = 0;
			print("nu are xp");
			PlayerPrefs.SetInt("xp",xp);
			PlayerPrefs.Save();
		}
		else
		if(PlayerPrefs.HasKey("xp"))
		{
			xp = PlayerPrefs.GetInt("xp");
		}
		
		
		
		if(!PlayerPrefs.HasKey("score"))
		{
			score = 10000;
			print("nu are score");
			PlayerPrefs.SetInt("score",score);
			PlayerPrefs.Save();
		}
		else
		if(PlayerPrefs.HasKey("score"))
		{
			score = PlayerPrefs.GetInt("score");
		}
		
		
		
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,new Vector3(- 19,16,- 113),Time.deltaTime * 3);
		
		Camera.main.transform.eulerAngles = new Vector3(3.5f,323.55f,357.7f);
	}
	
	public CameraBehaviour() {}
}
