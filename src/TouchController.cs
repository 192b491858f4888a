/*
 * Turns a drag across a letter grid into a candidate word and checks it against the puzzle's word
 * list. UpdateString is called for each cell touched. It keeps the first cell as an anchor and has
 * ColorFirstToLast rebuild InputString and a highlight overlay from the anchor to the latest cell.
 * When Update sees the touch end, it checks InputString with CompareString and counts a match. It
 * leaves a green overlay on the grid for a match and plays the matching sound. Then it clears the
 * gesture state for the next drag. When the tenth word is found, PuzzleCompleted records the time
 * and shows the win canvas.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

public class TouchController : MonoBehaviour 
{
	/// <summary>
	/// Letters of the current selection, in the order the player dragged them; this is the string
	/// checked against ArrangeGrid.PickedWordsList.
	/// </summary>
	string InputString;
	public Sprite UpSprite;
	public Sprite DownSprite;
	public Sprite RightSprite;
	public Sprite LeftSprite;
	public Sprite CircleSprite;
	public Sprite White;
	public GameObject detectcolor;
	public GameObject detectcolorparent;
	public GameObject correctcolor;
	public GameObject headerText;
	public GameObject WinCanvas;
	public GameObject PauseMenuCanvas;
	public GameObject SettingsCanvas;
	public GameObject GameCanvas;
	public GameObject TimerText;
	public GameObject WordsFound;
	public Button PauseButton;
	public AudioSource audioSource;
	public AudioClip TapClip;
	public AudioClip RightClip;
	public AudioClip WrongClip;
	public AudioClip Tada;
	/// <summary>
	/// Anchor cell of the current drag; it is set only while null, so it stays fixed until Update
	/// clears it when the touch ends.
	/// </summary>
	GameObject firstTouched;
	GameObject lastTouched;
	GameObject firstparent;
	GameObject lastparent;
	/// <summary>
	/// Current highlight overlay. One that has been turned CorrectSpriteColor stays in the scene as
	/// a found-word marker, and any other is destroyed and replaced.
	/// </summary>
	GameObject go;
	Color CorrectSpriteColor;
	/// <summary>
	/// Words already matched, so the same word dragged twice is counted only once.
	/// </summary>
	private List<string> detected =new List<string>();
	/// <summary>
	/// Cells touched during the current gesture; Update uses a non-empty list to tell a real failed
	/// drag from a bare tap before playing the wrong sound.
	/// </summary>
	private List<GameObject> boxes =new List<GameObject>();
	private List<GameObject> objectsArray =new List<GameObject>();
	private List<GameObject> Yellows =new List<GameObject>();
	[System.NonSerialized] public int numberofdetected;
	int Timetaken;
	int besttime;
	/// <summary>
	/// Result of the last CompareString; Update resets it to false at every touch end so a match
	/// cannot carry into the next drag.
	/// </summary>
	bool found;

	string rowinput;
	string colinput;
	string diagonalinput;
	int firstrow;
	int firstcol;
	int lastrow;
	int lastcol;

	int diagonalhandler;
	int diagonaloffset;

	void Start(){
		// Highlight colour for matches. Comparisons against it decide whether an overlay survives,
		// so every overlay that must persist has to be set to exactly this value.
		CorrectSpriteColor =new Color(0f,0.6f,0.3f,0.6f);//Green Half Alpha//
		detected.Clear();
		diagonaloffset=0;
		diagonalhandler=0;

		firstcol=0;//starting point of first touch
		lastcol=0;//starting point of second touch
		firstrow=0;
		lastrow=0;

		rowinput=string.Empty;
		colinput=string.Empty;
		diagonalinput=string.Empty;
		Timetaken=0;
		besttime=0;
		numberofdetected=0;
		WordsFound.GetComponent<Text>().text="0 / "+ArrangeGrid.numberofwords;;
		InputString=string.Empty;
		// Restores normal time, since PauseGame sets timeScale to 0 and this scene may be loaded
		// again while paused.
		Time.timeScale=1f;
	}

	public void PauseGame(){
		if(SettingsScript.SoundsStatus.Equals("ON")){
			audioSource.clip=TapClip;
			audioSource.Play();
		}
		PauseMenuCanvas.SetActive(true);
		GameCanvas.SetActive(false);
		// Freezing timeScale stops time-based updates, including the delayed PuzzleCompleted
		// invoke, until something sets it back to 1.
		Time.timeScale=0;
	}

	public void CloseSettingsClicked(){
		if(SettingsScript.SoundsStatus.Equals("ON")){
			audioSource.clip=TapClip;
			audioSource.Play();
		}
		PauseMenuCanvas.SetActive(true);
		SettingsCanvas.SetActive(false);
	}

	void ColorCorrectWord(){
		// Entries in the word list are found by the "Correct" tag, and the one whose text equals
		// InputString is recoloured. This must run before Update clears InputString.
		GameObject[] Words = GameObject.FindGameObjectsWithTag("Correct");
		foreach(var word in Words){
			if(word.GetComponentInChildren<Text>().text.Equals(InputString)){
				word.GetComponentInChildren<Image>().color=CorrectSpriteColor;//Green Half Alpha//
				word.GetComponentInChildren<Text>().color=Color.white;
			}
		}
	}

	bool CompareString(){//If string mathches then true else return false//
		// Succeeds only for a listed word not yet in detected, and records it at once, so a second
		// drag over the same word returns false.
		if (ArrangeGrid.PickedWordsList.Contains(InputString) && !detected.Contains(InputString)){
			detected.Add(InputString);
			return true;
		}
		else
			return false;
	}

	void PuzzleCompleted(){
		if(SettingsScript.SoundsStatus.Equals("ON")){
			audioSource.clip=Tada;
			audioSource.Play();
		}
		SqliteManager sql=new SqliteManager();
		string[] commaseparatedtime=TimerText.GetComponent<Text>().text.Split(':');
		// Timer text is read as "minutes:seconds" and turned into seconds, e.g. "02:15" gives
		// 2*60+15 = 135.
		Timetaken = Convert.ToInt16(commaseparatedtime[0])*60 + Convert.ToInt16(commaseparatedtime[1]);
		WinScript.thisTime=TimerText.GetComponent<Text>().text;
		string scorefromsql=sql.getBestTime(PackSelection.packName);
		// A missing or empty stored value becomes 0, which the next check treats as having no
		// record, so the first finish of a pack is always saved.
		if(scorefromsql==string.Empty||scorefromsql==null){
			besttime=0;
		}
		else{
			besttime=Convert.ToInt16(scorefromsql);
		}
		if(besttime==0){
			sql.SetBestTime(PackSelection.packName,Timetaken.ToString());
		}
		else if(Timetaken<besttime){
			sql.SetBestTime(PackSelection.packName,Timetaken.ToString());
		}
		
		// WinScript.thisTime is set before the win canvas is shown, and WinScript reads it in its
		// Start.
		WinCanvas.SetActive(true);
		AdBanner.needInter=true;
		GameCanvas.SetActive(false);
		Debug.Log("Completed");
	}

	void Update () {


		// Escape handling: from the pause menu it resumes play, from the game it opens the pause
		// menu, and from settings it returns to the pause menu.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(PauseMenuCanvas.activeInHierarchy){
				PauseMenuCanvas.SetActive(false);
				SettingsCanvas.SetActive(false);
				GameCanvas.SetActive(true);
				Time.timeScale=1;
			}
			else if(SettingsCanvas.activeInHierarchy){
				PauseMenuCanvas.SetActive(PauseMenuCanvas);
				SettingsCanvas.SetActive(false);
				GameCanvas.SetActive(false);
			}
			else if(GameCanvas.activeInHierarchy){
				PauseMenuCanvas.SetActive(true);
				SettingsCanvas.SetActive(false);
				GameCanvas.SetActive(false);
			}
		}


		if(Input.touchCount > 0)
		{
			// Only the end of the first touch is handled here. The drag itself arrives through
			// UpdateString calls, so this is where a finished selection is judged.
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {		
				if(InputString!=string.Empty){
					found = CompareString();
				}
				if(found){
					if(SettingsScript.SoundsStatus.Equals("ON")){
					audioSource.clip=RightClip;
					audioSource.Play();
					}
					numberofdetected++;
					Debug.Log(numberofdetected);
					go.GetComponent<Image>().color=CorrectSpriteColor;//Green Half Alpha//
					ColorCorrectWord();
					InputString=string.Empty;
					WordsFound.GetComponent<Text>().text=numberofdetected+" / "+ArrangeGrid.numberofwords;
					headerText.GetComponent<Text>().color=Color.black;
					// numberofdetected has just been incremented, so this fires on the tenth
					// match, half a second later so the last highlight and sound come first.
					if(numberofdetected>9)
					    Invoke("PuzzleCompleted",0.5f);
				}

				else{
					if(SettingsScript.SoundsStatus.Equals("ON")&&boxes.Count>0){
					audioSource.clip=WrongClip;
					audioSource.Play();
					
					}
				}
				boxes.Clear();
				// A non-matching overlay is removed at touch end, while a green one stays as the
				// found-word marker.
				if(go!=null && go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
					Destroy(go);
				found = false;
				firstTouched=null;
				lastTouched=null;

				// Resetting the anchor and counters makes the next UpdateString call start a new
				// selection.
				firstcol=0;
				firstrow=0;
				lastcol=0;
                diagonalhandler = 0;
				lastrow=0;
				objectsArray.Clear();

			}
		}
	}

	string Reverse( string s )//REVERSE_THE_WORD_IF_NEEDED//
	{
		char[] charArray = s.ToCharArray();
		System.Array.Reverse( charArray );
		return new string( charArray );
	}

	/// <summary>
	/// Rebuilds the selection from the anchor cell to the latest cell. Only a single cell, a
	/// straight row, a straight column, or a 45-degree diagonal is accepted. Cells are GameObjects
	/// whose names are column numbers under parents named by row numbers. If no case matches, no
	/// letters are read and InputString keeps its previous value.
	/// </summary>
	void ColorFirstToLast(GameObject first,GameObject last){
		rowinput=string.Empty;
		colinput=string.Empty;
		diagonalinput=string.Empty;
		int firstparentint=0;
		int secondparentint=0;
		int firstint=0;
		int secondint=0;
		GameObject firstparent=first.transform.parent.gameObject;
		GameObject secondparent=last.transform.parent.gameObject;

		firstparentint= int.Parse(firstparent.name);
		firstint=int.Parse(first.name);

		secondparentint=int.Parse(secondparent.name);
		secondint=int.Parse(last.name);

		// Flattens row and column into one index with a row stride of 11, e.g. row 2, column 3
		// gives 3 + 1*11 = 14. The diagonal tests below compare these indices.
		int firstpostion = firstint + (firstparentint-1)*11;
		int secondpostion = secondint + (secondparentint-1)*11;

		// An overlay is made only if none exists, so each branch below can test its colour before
		// replacing it.
		if(go==null){
			go= Instantiate(detectcolor);
			go.name="ColorDetect";
			go.SetActive(true);
			go.transform.SetParent(detectcolorparent.transform);
		}
		// Tapping a single cell selects just its letter, with a smaller square overlay.
		if(firstparentint == secondparentint && firstint == secondint){//IF_TOUCHED_ON_THE_SAME_SPOT_TWICE//
			if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
				Destroy(go);
			go= Instantiate(detectcolor);
			go.name="ColorDetect";
			go.SetActive(true);
			go.transform.SetParent(detectcolorparent.transform);
			// The "row/column" string is a hierarchy path, finding the child named by the column
			// under the object named by the row.
			GameObject singleword=GameObject.Find(firstparentint+"/"+firstint);
			InputString=singleword.GetComponentInChildren<Text>().text;
			headerText.GetComponent<Text>().text=InputString;
			go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60-16,first.transform.position.y*60,0);
			go.GetComponent<RectTransform>().localScale = new Vector3(0.2f,0.2f,1);
		}//IF_TOUCHED_ON_THE_SAME_SPOT_TWICE//
		
		
		else if(firstparentint == secondparentint){//ROW_SELECTION_START//
			// Left-to-right row: letters are read in increasing column order.
			if(firstint < secondint){//LeftRightEdge//
				if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
					Destroy(go);
				go= Instantiate(detectcolor);
				go.name="ColorDetect";
				go.SetActive(true);
				go.transform.SetParent(detectcolorparent.transform);
				go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60-16,first.transform.position.y*60,0);
				go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
				// Overlay width grows with the number of cells spanned, scaled by the latest
				// cell's width, with a fixed extra for the end caps.
				go.GetComponent<RectTransform>().sizeDelta = new Vector2((secondint-firstint)*last.GetComponent<RectTransform>().sizeDelta.x*(6.5f)+(2*125),200);
				for(int i=firstint; i<=secondint;i++){
					GameObject singleword=GameObject.Find(firstparentint+"/"+i);
					rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
					headerText.GetComponent<Text>().text=rowinput;
					InputString=rowinput;
				}
			}//LeftRightEdge//
			else{//RightLeftEdge//
				if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
					Destroy(go);
				go= Instantiate(detectcolor);
				go.name="ColorDetect";
				go.SetActive(true);
				go.transform.SetParent(detectcolorparent.transform);
				// Right-to-left row: the pivot moves to the right edge so the overlay stretches
				// left from the first cell, and letters are read in decreasing column order.
				go.GetComponent<RectTransform>().pivot= new Vector2(1,0);
				go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60+15,first.transform.position.y*60-15,0);
				go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
				go.GetComponent<RectTransform>().sizeDelta = new Vector2((firstint-secondint)*last.GetComponent<RectTransform>().sizeDelta.x*(6.5f)+(2*125),200);
				for(int i=firstint; i >= secondint ;i--){
					GameObject singleword=GameObject.Find(firstparentint+"/"+i);
					rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
					headerText.GetComponent<Text>().text=rowinput;
					InputString=rowinput;
				}
			}	//RightLeftEdge//
		}//ROW_SELECTION_END//
		
		else if(firstint == secondint){//COLUMN_SELECTION_START//
			// Column read top to bottom, with the overlay rotated 90 degrees.
			if(secondparentint > firstparentint){//UpDownEdge//
				if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
					Destroy(go);
				go= Instantiate(detectcolor);
				go.name="ColorDetect";
				go.SetActive(true);
				go.transform.SetParent(detectcolorparent.transform);
				go.GetComponent<RectTransform>().pivot= new Vector2(1,0);
				go.GetComponent<RectTransform>().localPosition=new Vector3(first.transform.position.x*60+16,first.transform.position.y*60+16,0);
				go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
				go.GetComponent<RectTransform>().sizeDelta = new Vector2((secondparentint-firstparentint)*last.GetComponent<RectTransform>().sizeDelta.x*6.5f+250,200);
				go.GetComponent<RectTransform>().Rotate(go.GetComponent<RectTransform>().position, 90f);
				for(int i=firstparentint; i<=secondparentint;i++){
					GameObject singleword=GameObject.Find(i+"/"+firstint);
					rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
					headerText.GetComponent<Text>().text=rowinput;
					InputString=rowinput;
				}
			}//UpDownEdge//


			else if(firstparentint > secondparentint){//DownUpEdge//
				if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
					Destroy(go);
				go= Instantiate(detectcolor);
				go.name="ColorDetect";
				go.SetActive(true);
				go.transform.SetParent(detectcolorparent.transform);
				go.GetComponent<RectTransform>().pivot= new Vector2(0,1);
				go.GetComponent<RectTransform>().localPosition=new Vector3(first.transform.position.x*60-15,first.transform.position.y*60-15,0);
				go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
				go.GetComponent<RectTransform>().sizeDelta = new Vector2((firstparentint-secondparentint)*last.GetComponent<RectTransform>().sizeDelta.x*6.5f+250,200);
				go.GetComponent<RectTransform>().Rotate(go.GetComponent<RectTransform>().position, 90f);
				// Bottom-to-top column: cells are read top-down and the string is then reversed,
				// so the word starts at the first touched cell.
				for(int i=secondparentint; i <= firstparentint;i++){
					GameObject singleword=GameObject.Find(i+"/"+firstint);
					rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
					headerText.GetComponent<Text>().text=Reverse(rowinput);
					InputString=Reverse(rowinput);
				}
			}//DownUpEdge//
		}//COLUMN_SELECTION_END//
		
		else if(secondpostion == firstpostion+12*(secondint-firstint) && secondpostion>firstpostion){//Downwards_Rightside_Rotation_at_45'
			// Indices differ by 12 per step when row and column both rise together, e.g. (2,3) =
			// 14 to (4,5) = 38 = 14 + 12*2, so this is the down-right diagonal. Diagonals use a
			// larger per-cell width factor than rows.
			if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
				Destroy(go);
			go= Instantiate(detectcolor);
			go.name="ColorDetect";
			go.SetActive(true);
			go.transform.SetParent(detectcolorparent.transform);
			go.GetComponent<RectTransform>().pivot= new Vector2(1,0);
			go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60,first.transform.position.y*60+20,0);
			go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
			go.GetComponent<RectTransform>().sizeDelta = new Vector2((secondint-firstint)*last.GetComponent<RectTransform>().sizeDelta.x*9.2f+250,200);
			go.GetComponent<RectTransform>().Rotate(go.GetComponent<RectTransform>().position, 45+90f);

			// Steps row and column together until the latest cell's row is reached.
			for(int i=firstparentint , j=firstint ; i <= secondparentint; i++, j++){
				GameObject singleword=GameObject.Find(i+"/"+j);
				rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
				headerText.GetComponent<Text>().text=rowinput;
				InputString=rowinput;
			}
		}

		else if(secondpostion == firstpostion+10*(secondparentint-firstparentint) && secondpostion<firstpostion){//Upword_Leftside_Rotation_at_-45'
			// A +10 per row step with a smaller index means the row falls while the column rises:
			// the up-right diagonal, e.g. (4,1) = 34 to (2,3) = 14 = 34 + 10*(-2).
			if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
				Destroy(go);
			go= Instantiate(detectcolor);
			go.name="ColorDetect";
			go.SetActive(true);
			go.transform.SetParent(detectcolorparent.transform);
			go.GetComponent<RectTransform>().pivot= new Vector2(0,1);
			go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60-20,first.transform.position.y*60,0);
			go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
			go.GetComponent<RectTransform>().sizeDelta = new Vector2((secondint-firstint)*last.GetComponent<RectTransform>().sizeDelta.x*9.2f+250,200);
			go.GetComponent<RectTransform>().Rotate(go.GetComponent<RectTransform>().position, 45);
			int i = firstparentint;
			int j = firstint;
			// Stops on the column reaching the latest cell, since the row counts down here.
			for(i=firstparentint , j=firstint ; j <= secondint; i--, j++){
				GameObject singleword=GameObject.Find(i+"/"+j);
				rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
				headerText.GetComponent<Text>().text=rowinput;
				InputString=rowinput;
			}
		}
		
		else if(secondpostion == firstpostion+10*(secondparentint-firstparentint) && secondpostion>firstpostion){//Downwards_Leftside_Rotation_at_45'
			// A +10 per row step with a larger index means the row rises while the column falls:
			// the down-left diagonal.
			if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
				Destroy(go);
			go= Instantiate(detectcolor);
			go.name="ColorDetect";
			go.SetActive(true);
			go.transform.SetParent(detectcolorparent.transform);
			go.GetComponent<RectTransform>().pivot= new Vector2(1,0.5f);
			go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60+10,first.transform.position.y*60+10,0);
			go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
			go.GetComponent<RectTransform>().sizeDelta = new Vector2((firstint-secondint)*last.GetComponent<RectTransform>().sizeDelta.x*9.2f+250,200);
			go.GetComponent<RectTransform>().Rotate(go.GetComponent<RectTransform>().position, 45);
			int i = firstparentint;
			int j = firstint;
			for(i=firstparentint , j=firstint ; i <= secondparentint; i++, j--){
				GameObject singleword=GameObject.Find(i+"/"+j);
				rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
				headerText.GetComponent<Text>().text=rowinput;
				InputString=rowinput;
			}
		}

		else if(secondpostion == firstpostion+12*(secondint-firstint) && secondpostion<firstpostion){//Upwards_Rightside_Rotation_at_-45'
			// A +12 per column step with a smaller index means row and column both fall: the
			// up-left diagonal, read back toward the top-left.
			if(go.GetComponent<Image>().color!=CorrectSpriteColor)//Green Half Alpha//
				Destroy(go);
			go= Instantiate(detectcolor);
			go.name="ColorDetect";
			go.SetActive(true);
			go.transform.SetParent(detectcolorparent.transform);
			go.GetComponent<RectTransform>().pivot= new Vector2(1,0.5f);
			go.GetComponent<RectTransform>().localPosition= new Vector3(first.transform.position.x*60+10,first.transform.position.y*60-10,0);
			go.GetComponent<RectTransform>().localScale = new Vector3(0.15f,0.15f,1);
			go.GetComponent<RectTransform>().sizeDelta = new Vector2((firstint-secondint)*last.GetComponent<RectTransform>().sizeDelta.x*9.2f+250,200);
			go.GetComponent<RectTransform>().Rotate(go.GetComponent<RectTransform>().position, 315);
			int i = firstparentint;
			int j = firstint;
			for(i=firstparentint , j=firstint ; j >= secondint; i--, j--){
				GameObject singleword=GameObject.Find(i+"/"+j);
				rowinput=rowinput+singleword.GetComponentInChildren<Text>().text;
				headerText.GetComponent<Text>().text=rowinput;
				InputString=rowinput;
			}
		}
	}

	/// <summary>
	/// Entry point for each touched cell. It records the touch and greys the header while the
	/// selection is unconfirmed. It then redraws the whole selection from the anchor each time.
	/// </summary>
	public void UpdateString(GameObject touchedObject){
		boxes.Add(touchedObject);
		headerText.GetComponent<Text>().color=Color.gray;
		if(SettingsScript.SoundsStatus.Equals("ON")){
		audioSource.clip=TapClip;
		audioSource.Play();		
		}
		if(firstTouched==null){
			firstTouched=touchedObject;
		}//Till here the firsttouch was only allocated//
		lastTouched=touchedObject;
		ColorFirstToLast(firstTouched,lastTouched);
	}//END_OF_UPDATESTRING_METHOD//
	
}
