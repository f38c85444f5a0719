/*
 * Runs the results screen. The shown floor count climbs from half of RotateAround.footcount to the
 * full value, one step every 0.1 s, with UImusic active while it climbs; a click jumps straight to
 * the total. On the first Update the score is merged into a top-eight table kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class foot : MonoBehaviour {
	public UILabel floor;
	int floor2;
	public GameObject UImusic;
	public GameObject Mainmusic;
	public AudioClip score;

	
	public static string PREF_PLAYER_FIRST_NAME = "PLAYER_FIRST_NAME" ;
	public static string PREF_PLAYER_LAST_NAME = "PLAYER_LAST_NAME";
	public static string PREF_PLAYER_PHONE = "PLAYER_PHONE";
	public static string PREF_PLAYER_EMAIL = "PLAYER_EMAIL";
	public static string PREF_DOES_PLAYER_EXIST = "DOES_PLAYER_EXIST";
	public static string PREF_SCORE = "SCORE";
	public static string PREF_PLAYER_DATA = "playerData";
	
	public static string TAG_PLAYER = "Player";
	public static string TAG_ASTROID = "Astroid";
	public static string TAG_SHIELD = "Shield";

	public static int _score;
	bool scoreSaved ;

	// Use this for initialization
	void Start () {
		// Integer division, so 15 steps start the counter at 7.
		floor2 = RotateAround.footcount / 2;
		floor.text = floor2.ToString();
		_score = RotateAround.footcount;
		
		StartCoroutine ("delay");
		Mainmusic.GetComponent<AudioSource>().enabled = false;
	}

	public static void SaveHighScores(string playerData) {

		// An update to extend to 8 player. v1.2

		if (!PlayerPrefs.HasKey("update.2")) {
			// When the marker key is missing, every PlayerPrefs key is erased before the marker is
			// written, so this happens once.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetString("update.2", "true");
		}
		
		int maxPlayerIndex = MaxPlayerIndex();
		
		// load all the previous scores first
		List<KeyValuePair<int, string>> previousHighScores = new List<KeyValuePair<int, string>>(); 
		for (int idx = 1; idx <= maxPlayerIndex; idx++) {
			string prevPlayerData = PlayerPrefs.GetString(PREF_PLAYER_DATA + idx);
			if (prevPlayerData.Length > 0) {
				// The score is the text after the last comma, so an entry saved as ",42" parses to
				// 42.
				int prevScore = int.Parse(prevPlayerData.Substring(prevPlayerData.LastIndexOf(",") + 1));
				KeyValuePair<int, string> prevPlayerDataKV = 
					new KeyValuePair<int, string>(prevScore, prevPlayerData);
				previousHighScores.Add(prevPlayerDataKV);
			}
		}
		
		// add current score into the previousHighScores
		playerData = playerData + "," + _score;
		KeyValuePair<int, string> playerDataKV = new KeyValuePair<int, string>(_score, playerData);
		bool playerDataAdded = false;
		// Inserts before the first stored score that is strictly lower, so equal scores keep the
		// older entry above. For example, stored 40, 20 and a new 30 give 40, 30, 20.
		for (int idx = 0; idx < previousHighScores.Count; idx++) {
			if (_score > previousHighScores[idx].Key) {
				previousHighScores.Insert(idx, playerDataKV);
				playerDataAdded = true;
				break;
			}
		}
		
		// A score that beats nobody is appended only while fewer than eight entries exist.
		if (!playerDataAdded && previousHighScores.Count < 8) {
			previousHighScores.Add(playerDataKV);
		}
		
		// Save the player data only if the current score is higher than the player's previous high scores
		// - only 8 player's data (and scores) are stored.
		int maxTopPlayers = previousHighScores.Count < 8 ? previousHighScores.Count : 8;
		// Only the first eight are written back from playerData1 on, so an insertion into a full
		// table drops the ninth.
		for (int idx = 0; idx < maxTopPlayers; idx++) {
			PlayerPrefs.SetString(PREF_PLAYER_DATA + (idx + 1), previousHighScores[idx].Value);
		}
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Returns the first index from 1 with no stored entry, capped at 8. With entries 1 to 3 it
	/// returns 4, whose empty string the load loop skips.
	/// </summary>
	public static int MaxPlayerIndex() {
		int idx = 1;
		
		while (PlayerPrefs.HasKey(PREF_PLAYER_DATA + idx) && idx < 8){
			idx++;
		}
		
		return idx;
	}

	// Update is called once per frame
	void Update () 
	{
		// Saves on the first frame only. The entry holds no name text, just the score.
		if (!scoreSaved) {			
			string playerData = string.Empty;        
			SaveHighScores(playerData);
			scoreSaved = true;
		}
		if (Input.GetMouseButtonDown (0)) {
			StopCoroutine("plus");
			floor.text = RotateAround.footcount.ToString();
			UImusic.SetActive(false);
		}
		if (floor2 == RotateAround.footcount) {
			UImusic.SetActive(false);
		}
	}

	IEnumerator delay(){
		yield return new WaitForSeconds (1f);
		StartCoroutine ("plus");
	}
	/// <summary>
	/// Adds one every 0.1 s until the counter reaches footcount, then Update turns UImusic off. It
	/// restarts by name so the click's StopCoroutine can halt it.
	/// </summary>
	IEnumerator plus(){
		if (floor2 < RotateAround.footcount) {
						UImusic.SetActive (true);
						floor2++;
						floor.text = floor2.ToString ();
				} 
		yield return new WaitForSeconds (0.1f);
		StartCoroutine("plus");
			
		}
	
}
