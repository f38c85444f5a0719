/*
 * Switches menu panels by toggling objects, loads scenes by build index, and toggles background
 * music and its icon.
 */
using UnityEngine;

public class Button : MonoBehaviour {  
	public GameObject sound ;
	public GameObject Level ;
	public GameObject inter ;
	public GameObject first; 
	public GameObject pause; 
	public GameObject restart; 
	public GameObject pas; 
	public GameObject paubtn;
	public GameObject bg;
	
	public UISprite musicBgm;
	public UISprite musicSound;
	bool click;	 
	public string stage;
	public AudioSource GUIbgm;
	private bool BGMplay = true;
	
	
	public string url = "https://social.example/pages/game-page";
	
	void facebookClick()
	{
		Application.OpenURL(url);
	} 
	
	void soundClick(){
		sound.SetActive (true);	  
		Level.SetActive (false);
		inter.SetActive (false);
	}
	void LevelClick(){ 
		restart.SetActive (false);
		sound.SetActive (false); 
		Level.SetActive (true);
		inter.SetActive (false);
		bg.SetActive (true);
	}
	void interClick(){
		sound.SetActive (false);	  
		Level.SetActive (false);
		inter.SetActive (true);
	} 
	void retern(){ 
		sound.SetActive (false);	  
		Level.SetActive (false);
		inter.SetActive (false);
		first.SetActive (true); //回首頁 
	} 
	 
	void playgame(){ 
        
        // Statics survive a level load, so the name set here is still readable after scene 3
        // loads.
        Loading.scenename = "main";
        Application.LoadLevel(3);
	} 
	 
	void pausegame(){ 
		
		pause.SetActive (false);//暫停
		pas.SetActive (true);
		rotate_Y.move = true;   
	 	// Puts time back at normal speed, so gameplay resumes.
	 	Time.timeScale = 1; 
	}
	void regame(){ 		
		// The static foot count is cleared before scene 2 reloads; otherwise it would carry over
		// into the restarted game.
		RotateAround.footcount = 0; 
		Application.LoadLevel (2);
 		restart.SetActive (false);//restart
		paubtn.SetActive (true);
	}
	
	void home(){   
	 	// Without this reset, a paused game would start the home scene with time still frozen.
	 	Time.timeScale = 1; 
		Application.LoadLevel (0);	  
	}  
	 
	/// <summary>
	/// click starts false, so the first call stops the music and shows the OFF icon, and the next
	/// call plays it again.
	/// </summary>
	void musicplay(){ 
		
		if(click){
			GUIbgm.Play();
			click = false;
			musicBgm.spriteName = "icon_music";
			BGMplay = true; 
		} 
		else if(!click){
			GUIbgm.Stop();
			click = true;
			musicBgm.spriteName = "icon_musicOFF";
			BGMplay = false;
		}    
		if(!BGMplay){
			musicBgm.spriteName = "icon_musicOFF";
		} 
		
	} 



}
