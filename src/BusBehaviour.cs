/*
 * Moves the object along its local x axis each frame and sends it back to a fixed start point for
 * its lane once it passes x = 1991. Update first drops the object to y = -20 while the Ferrari's
 * CubeBehaviour reports prins. It then pushes the object 100 ahead in x and z when it trails
 * treaptaT, and steps it forward unless Gears.da3 is set. Finally it applies the lane wrap.
 * OnTriggerEnter sidesteps the object by 1 in x and flips the dreapta/stanga pair, which Main
 * seeds from the lane flags.
 */
using UnityEngine;
using System;

[Serializable]
public class BusBehaviour : MonoBehaviour
{
	/// <summary>
	/// Starting z and y of the object, recorded by Main.
	/// </summary>
	public float zul;
	public float yul;
	/// <summary>
	/// Tested in order lane1 to lane4, so the first true flag wins; it picks the wrap point in
	/// Update and the first sidestep direction in Main.
	/// </summary>
	public bool lane1;
	public bool lane2;
	public bool lane3;
	public bool lane4;
	/// <summary>
	/// Type flags, tested in order tractor, bus, jeep, nissan; the first true one picks the extra
	/// speed added to the shared 0.1 step.
	/// </summary>
	public bool tractor;
	public bool bus;
	public bool jeep;
	public bool nissan;
	public bool moveNissan = true;
	/// <summary>
	/// Main sets this to the object named Ferrari, and Update reads its position every frame.
	/// </summary>
	public GameObject treaptaT;
	/// <summary>
	/// Extra x step per frame for each type; e.g. a jeep moves 0.11 + 0.1 = 0.21 local units per
	/// frame at timeScale 1.
	/// </summary>
	public float tractorsped = 0.05f;
	public float bussped = 0.07f;
	public float jeepsped = 0.11f;
	public float nissansped = 0.17f;
	/// <summary>
	/// Flipped together: dreapta means the next qualifying trigger moves x by -1, stanga by +1.
	/// </summary>
	public bool dreapta;
	public bool stanga;
	
	
	public virtual void Update()
	{
		
		// The drop to y = -20 repeats every frame while prins holds, and the steps below still
		// run, so the object keeps moving and wrapping at that height.
		if(GameObject.Find("Ferrari").GetComponent<CubeBehaviour>().prins)
		{
			var positionY = this.gameObject.transform.position;
			positionY.y = - 20;
			this.gameObject.transform.position = positionY;
		}
		
		
		// An object more than 5 units behind the reference in x jumps 100 forward in x and z; e.g.
		// x = 10 with the reference at 20 gives 15 < 20, so x becomes 110.
		if(this.gameObject.transform.position.x + 5 < treaptaT.gameObject.transform.position.x )
		{
			var positionX = this.gameObject.transform.position;
			positionX.x = this.gameObject.transform.position.x + 100;
			this.gameObject.transform.position = positionX;
			
			var positionZ = this.gameObject.transform.position;
			positionZ.z = this.gameObject.transform.position.z + 100;
			this.gameObject.transform.position = positionZ;
			
		}
		
		// Translate uses local axes, and scaling by Time.timeScale rather than deltaTime makes
		// this a per-frame step that stops at timeScale 0.
		if(!GameObject.Find("Gars").GetComponent<Gears>().da3)
		{
			if(tractor)
			{
				this.gameObject.transform.Translate(tractorsped * Time.timeScale,0,0);
			}
			else
			if(bus)
			{
				this.gameObject.transform.Translate(bussped * Time.timeScale,0,0);
			}
			else
			if(jeep)
			{
				this.gameObject.transform.Translate(jeepsped * Time.timeScale,0,0);
			}
			else
			if(nissan)
			{
				this.gameObject.transform.Translate(nissansped * Time.timeScale,0,0);
			}
			
			// Every object gets this base step; with no type flag set it is the whole step.
			this.gameObject.transform.Translate(0.1f * Time.timeScale,0,0);
		}
		
		if(lane1)
		{
			// z is reset along with x, so the wrap also places the object sideways onto its lane.
			if(this.gameObject.transform.position.x > 1991)
			{
				var positionX = this.gameObject.transform.position;
				positionX.x = 63.07641f;
				this.gameObject.transform.position = positionX;
				
				var positionZ = this.gameObject.transform.position;
				positionZ.z = 62.86953f;
				this.gameObject.transform.position = positionZ;
				
			}
			
		}
		else
		if(lane2)
		{
			if(this.gameObject.transform.position.x > 1991)
			{
				var positionX = this.gameObject.transform.position;
				positionX.x = 62.69564f;
				this.gameObject.transform.position = positionX;
				
				var positionZ = this.gameObject.transform.position;
				positionZ.z = 63.41943f;
				this.gameObject.transform.position = positionZ;
				
			}
			
		}
		else
		if(lane3)
		{
			if(this.gameObject.transform.position.x > 1991)
			{
				var positionX = this.gameObject.transform.position;
				positionX.x = 62.21691f;
				this.gameObject.transform.position = positionX;
				
				var positionZ = this.gameObject.transform.position;
				positionZ.z = 63.97005f;
				this.gameObject.transform.position = positionZ;
				
			}
			
		}
		else
		if(lane4)
		if(this.gameObject.transform.position.x > 1991)
		{
			// Reached only when lanes 1 to 3 are all false.
			var positionX = this.gameObject.transform.position;
			positionX.x = 66.85368f;
			this.gameObject.transform.position = positionX;
			
			var positionZ = this.gameObject.transform.position;
			positionZ.z = 69.6034f;
			this.gameObject.transform.position = positionZ;
			
		}
		
		
	}
	
	
	
	
	
	/// <summary>
	/// Sidesteps only when the other collider is ahead in x and is not tagged cone. The bus branch
	/// and the branch for the other three types run the same steps; with no type flag set, nothing
	/// moves.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if(bus)
		{
			if(this.gameObject.transform.position.x < other.gameObject.transform.position.x && other.gameObject.tag != "cone")
			if(dreapta)
			{
				// A dreapta object shifts 1 down in x and becomes stanga, so the next qualifying
				// trigger moves it back; with neither flag set it stays put.
				var positionX = this.gameObject.transform.position;
				positionX.x = this.gameObject.transform.position.x - 1;
				this.gameObject.transform.position = positionX;
				dreapta = false;
				stanga = true;
			}
			else
			if(stanga)
			{
				var positionX = this.gameObject.transform.position;
				positionX.x = this.gameObject.transform.position.x + 1;
				this.gameObject.transform.position = positionX;
				stanga = false;
				dreapta = true;
			}
			
			
		}
		else
		if(nissan || jeep || tractor)
		if(this.gameObject.transform.position.x < other.gameObject.transform.position.x  && other.gameObject.tag != "cone")
		if(dreapta)
		{
			var positionX = this.gameObject.transform.position;
			positionX.x = this.gameObject.transform.position.x - 1;
			this.gameObject.transform.position = positionX;
			dreapta = false;
			stanga = true;
		}
		else
		if(stanga)
		{
			var positionX = this.gameObject.transform.position;
			positionX.x = this.gameObject.transform.position.x + 1;
			this.gameObject.transform.position = positionX;
			stanga = false;
			dreapta = true;
		}
		
		
		
	}
	
	
	
	/// <summary>
	/// Lanes 1 and 2 start as dreapta, lanes 3 and 4 as stanga; with no lane flag both stay false
	/// and triggers never move the object.
	/// </summary>
	public virtual void Main()
	{
		
		zul = this.gameObject.transform.position.z;
		yul = this.gameObject.transform.position.y;
		
		treaptaT = GameObject.Find("Ferrari");
		
		if(lane1 || lane2)
		{
			dreapta = true;
			stanga = false;
		}
		else
		if(lane4 || lane3)
		{
			stanga = true;
			dreapta = false;
		}
	}
	
	public BusBehaviour() {}
}
