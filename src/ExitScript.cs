/*
 * Escape calls OnExit, which switches five named panel objects on through ToggleMood and pauses
 * with timeScale 0; OnContinue switches the same five off and restores 1. The other handlers open
 * a URL or quit, and Main keeps the component across scene loads.
 */
using UnityEngine;

[System.Serializable]
public partial class ExitScript : MonoBehaviour
{
	
	public string link;
	
	
	public virtual void  Update (){
		if (Input.GetKeyDown (KeyCode.Escape))
			OnExit();
		
		
		
	}
	
	
	public virtual void  OnExit (){
		
		
		ToggleMood(     "ExitPanel", true );
		ToggleMood (		"ContinueExit", true);
		ToggleMood(	"MoreGamesExit", true);
		ToggleMood(	"QuitExit", true);
		ToggleMood(	"newGameExit", true);
		Time.timeScale = 0;
		
		
	}
	
	
	public virtual void  OnContinue(){
		ToggleMood(       "ExitPanel", false );
		ToggleMood (	"ContinueExit", false);
		ToggleMood(	"MoreGamesExit", false);
		ToggleMood(	"QuitExit", false);
		ToggleMood(	"newGameExit", false);
		
		Time.timeScale = 1;
	}
	
	public virtual void OnMoreGames(){
		Application.OpenURL("market://search?q=pub:Example+Games");
		
	}
	public virtual void OnImageExit (){
		
		Application.OpenURL(link);
	}
	
	public virtual void OnQuit(){
		Application.Quit();
		
		
	}
	
	
	public virtual void Main (){
		DontDestroyOnLoad(this);
		
	}
}
