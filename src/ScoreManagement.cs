using UnityEngine;  

public class ScoreManagement : MonoBehaviour
{
	public UILabel[] label;
	// Use this for initialization 
	
	void Start () { 
		  
	} 
	// Update is called once per frame
	void Update () {
		// Slots are 1-based and slot i fills label[i - 1], so label needs MaxPlayerIndex entries.
		for( int i = 1; i <= foot.MaxPlayerIndex(); i++ ) {
			string data = PlayerPrefs.GetString( foot.PREF_PLAYER_DATA + i );		
			int score = 0;
			
			if( data.Length > 0 ) {
				// The score is the text after the last comma; int.Parse throws if it is not
				// numeric. Empty slots are skipped.
				score = int.Parse( data.Substring( data.LastIndexOf( "," ) + 1 ) );
				
				label[ i - 1 ].text = data.Substring( data.IndexOf( "" ) + 1 ) ;
			}
		}  
	}
}
