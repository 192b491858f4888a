/*
 * Fills the win screen with this run's time, as passed in through thisTime, and the stored best
 * time, and handles the restart and lobby buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinScript : MonoBehaviour {

	public GameObject YourTime;
	public static string thisTime;
	
	public GameObject BestTime;
	// Use this for initialization
	void Start () {
		
		YourTime.GetComponent<Text>().text="Your Time "+thisTime;
		int besttimefromsql=0;
		besttimefromsql=int.Parse(new SqliteManager().getBestTime(PackSelection.packName));
		int mins=0;
		// Stored seconds are split and zero-padded, e.g. 135 gives "02:15".
		mins=besttimefromsql/60;
		int secs=0;
		secs=besttimefromsql%60;
		if(mins<10 &&  secs<10){
			BestTime.GetComponent<Text>().text="Best Time 0"+mins+":"+"0"+secs;
		}
		if(mins<10 && secs>=10){
			BestTime.GetComponent<Text>().text="Best Time 0"+mins+":"+secs;
		}
		if(mins>=10 &&  secs<10){
			BestTime.GetComponent<Text>().text="Best Time "+mins+":"+"0"+secs;
		}
		if(mins>=10 &&  secs>=10){
			BestTime.GetComponent<Text>().text="Best Time "+mins+":"+secs;
		}

	}
	public void RestartClicked(){
		Application.LoadLevel("MainScene");
	}
	
	public void LobbyClicked(){
		// Index 0 is the first scene in the build order.
		Application.LoadLevel(0);
	}
}
