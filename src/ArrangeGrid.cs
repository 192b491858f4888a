/*
 * Builds an 11×11 word-search board for the selected pack and shows it in the UI. Start sets the
 * language and labels, loads the best time and runs the PlaceWords coroutine. PlaceWords puts a
 * few short words on diagonals itself and lets the Crossword object place the rest until ten words
 * are in, starting over when placement keeps failing. The board is then copied cell by cell into
 * Text objects named "row/column/Text", the placed words are listed as labels, and empty cells get
 * random letters. Half a second after start, the row layout groups are switched off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ArrangeGrid : MonoBehaviour
{
    public GameObject BestTimeText;
    public GameObject WordsFoundText;
    public GameObject CorrectWordParent;
    public GameObject TextBlock;
    public GameObject CorrectWord;
    public GameObject WordsFound;
    public GameObject WinCanvas;
    public GameObject BestTime;
    public GameObject Row1;
    public GameObject Row2;
    public GameObject Row3;
    public GameObject Row4;
    public GameObject Row5;
    public GameObject Row6;
    public GameObject Row7;
    public GameObject Row8;
    public GameObject Row9;
    public GameObject Row10;
    public GameObject Row11;

    public Font GridFont;

    /// <summary>
    /// Words already shown as labels; InstantiateWords checks it to skip repeats, and PlaceWords
    /// clears it on each build.
    /// </summary>
    List<string> instantiatedWordsList = new List<string>();
    /// <summary>
    /// Kept between runs of PlaceWords: set from the pack size when zero, otherwise lowered by one,
    /// so each restart allows fewer diagonal words.
    /// </summary>
    private int minimundiagonals=0;
    /// <summary>
    /// Shared by the diagonal placement and by AddWord, so both see the same occupied cells.
    /// </summary>
    Crossword _board = new Crossword(11, 11);
    /// <summary>
    /// Static list of the words on the current board, readable from other classes and cleared at
    /// the start of each build.
    /// </summary>
    public static List<string> PickedWordsList = new List<string>();
    /// <summary>
    /// Counts short words tried on a diagonal; once above 3, a failed diagonal starts a new build.
    /// </summary>
    private int diagonaltries;
    /// <summary>
    /// Static count of placed words, reset to zero in Start and in each build.
    /// </summary>
    public static int numberofwords;
    public int column;
    public int row;

    // Start is called just before any of the Update methods is called the first time.
    void Start()
    {

        // Each check is separate, so when lang holds several names the last match wins, with
        // German overriding French, French overriding Spanish, and so on.
        if (UnlockSettings.lang.Contains("English"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
        }

        if (UnlockSettings.lang.Contains("Spanish"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("es");
        }

        if (UnlockSettings.lang.Contains("French"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("fr");
        }

        if (UnlockSettings.lang.Contains("German"))
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("de");
        }


        // Read after the language change so the labels come out in the chosen language.
        BestTimeText.gameObject.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("bestTime");
        WordsFoundText.gameObject.GetComponent<Text>().text = SmartLocalization.LanguageManager.Instance.GetTextValue("wordsFound");

        numberofwords = 0;
        BestTime.GetComponent<Text>().text = "00:00";
        SetBestTime();
        WinCanvas.SetActive(false);
        // Started by name; PlaceWords restarts itself with StartCoroutine when placement fails.
        StartCoroutine("PlaceWords");
        // Runs after 0.5 s, so the layout groups place the cells first; once disabled, those
        // positions stay fixed.
        Invoke("disable_layout", 0.5f);
    }

    void disable_layout()
    {
        Row1.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row2.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row3.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row4.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row5.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row6.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row7.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row8.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row9.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row10.GetComponent<HorizontalLayoutGroup>().enabled = false;
        Row11.GetComponent<HorizontalLayoutGroup>().enabled = false;

        TextBlock.GetComponent<VerticalLayoutGroup>().enabled = false;
    }

    void PopulateRandomGrid()
    {

        int pos = 0;

        for (int j = 1; j <= 11; j++)
        {
            for (int i = 1; i <= 11; i++)
            {

                // One-based names, such as "3/7/Text" for row 3, column 7.
                string name = (j) + "/" + i + "/" + "Text";

                GameObject inputObj = GameObject.Find(name);
                Text inputText = inputObj.GetComponent<Text>();

                inputText.resizeTextForBestFit = false;
                inputText.fontSize = 22;
                inputText.font = GridFont;

                pos = (j * 11) + i - 12;

                // Integer Random.Range excludes the upper bound, so fillers run from 'A' to 'Z'.
                int randomletter = Random.Range(65, 91);



                // Only cells showing a space or "*" count as empty; letters of placed words are
                // kept.
                if (inputText.text == " " || inputText.text == "*")
                {
                    inputText.text = ((char)randomletter).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Orders shorter strings first and breaks ties with string.CompareTo, so "CAT" comes before
    /// "BIRD".
    /// </summary>
    private static int Comparer(string a, string b)
    {
        int result = a.Length.CompareTo(b.Length);
        return result == 0 ? a.CompareTo(b) : result;
    }

    /// <summary>
    /// Checks that the word fits in the chosen direction, then that every target cell is still ' ',
    /// and only then writes the letters. A rejected call therefore leaves the board unchanged. For
    /// example, "CAT" at row 7 going down covers rows 7, 8 and 9 (7+3=10 &lt; 11).
    /// </summary>
    private bool PlaceDiagonals(string word, int row, int col, int dirx, int diry)
    {
        if (dirx > 0 && row + word.Length >= 11)
        {
            return false;
        }

        if (dirx < 0 && row - word.Length < 0)
        {
            return false;
        }

        if (diry > 0 && col + word.Length >= 11)
        {
            return false;
        }

        if (diry < 0 && col - word.Length < 0)
        {
            return false;
        }

        // Column 10 is rejected for every direction.
        if (col == 10)
        {

            return false;
        }

        char[] wordchar = word.ToCharArray();

        for (int i = 0; i < wordchar.Length; i++)
        {
            // This pass only reads the board, so a clash is found before any letter is written.
            if (_board[i * dirx + row, i * diry + col] != ' ')
            {
                return false;
            }
        }

        for (int i = 0; i < wordchar.Length; i++)
        {
            _board[i * dirx + row, i * diry + col] = wordchar[i];
        }

        return true;
    }

    private IEnumerator PlaceWords()
    {
        // Restarts call this method again, so the results of the previous attempt are dropped
        // here.
        instantiatedWordsList.Clear();
        ArrangeGrid.PickedWordsList.Clear();

        // Removes the word labels created by a previous build.
        GameObject[] corrects = GameObject.FindGameObjectsWithTag("Correct");

        foreach(GameObject correct in corrects)
        {
            Destroy(correct);
        }

        int tries = 0;

        _board.Reset();
        _board.inRTL = true;

        // PlaceDiagonals treats ' ' as a free cell, so every cell is blanked first.
        for (int i = 0; i < 11; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                _board[i, j] = ' ';
            }
        }

        List<string> WordsOfPack = new SqliteManager().getWordsOfPack(PackSelection.packName);

        string[] Words = WordsOfPack.ToArray();  

        numberofwords = 0;
        int wordpick = 0;
        int pickedwords = 0;

        int diagonals = 0;

        // With the value at zero, it is chosen from the pack size: 27 words give 2, 60 or more
        // leave 0. Otherwise each new build lowers it by one.
        if (minimundiagonals == 0)
        {
            if (WordsOfPack.Count < 20)
            {
               
                    minimundiagonals = 0;
                
            }
            else if (WordsOfPack.Count < 25)
            {
                
                    minimundiagonals = 1;
                
            }
            else if (WordsOfPack.Count < 30)
            {
                
                    minimundiagonals = 2;
                
            }
            else if (WordsOfPack.Count < 35)
            {
               
                    minimundiagonals = 3;
            }
            else if (WordsOfPack.Count < 60)
            {
              
                    minimundiagonals = 4;
            }
        }
        else{
            minimundiagonals--;
        }

        diagonals = minimundiagonals;

        int numberofdiagonals = 0;

        if (diagonals != 0)
        {
            // Integer Random.Range excludes the upper bound, so a value of 4 gives one to three
            // diagonal words.
            numberofdiagonals = Random.Range(1, diagonals);
        }

        int numberofplaceddiagonals = 0;

        bool diagonalPlaced = false;

        while (pickedwords < numberofdiagonals)
        {
            wordpick = Random.Range(0, Words.Length);

            // Chosen so the start plus the word length stays on the board; a 4-letter word starts
            // at 0 to 6.
            int row = Random.Range(0, 11 - Words[wordpick].Length);
            int col = Random.Range(0, 11 - Words[wordpick].Length);

            string word = Words[wordpick];

            // Only words under five letters go on diagonals; used words are set to empty so they
            // are skipped later.
            if (word != string.Empty && word.Length < 5)
            {
                diagonaltries++;

                // The first diagonal runs down-right, the second up-right from the mirrored row,
                // the third down-left from the mirrored column, and any further one up-left.
                if (pickedwords == 0)
                {
                    diagonalPlaced = PlaceDiagonals(word, row, col, 1, 1);
                }
                else if (pickedwords == 1)
                {
                    diagonalPlaced = PlaceDiagonals(word, (10 - row), col, -1, 1);
                }
                else if (pickedwords == 2)
                {
                    diagonalPlaced = PlaceDiagonals(word, row, (10 - col), 1, -1);
                }
                else
                {
                    diagonalPlaced = PlaceDiagonals(word, (10 - row), (11 - col), -1, -1);
                }

                if (diagonalPlaced)
                {
                    numberofplaceddiagonals++;

                    if (!ArrangeGrid.PickedWordsList.Contains(word))
                    {
                        ArrangeGrid.PickedWordsList.Add(word);
                    }


                    numberofwords++;
                    pickedwords++;
                    Words[wordpick] = string.Empty;
                    word = string.Empty;
                }
                else
                {
                    // This coroutine ends on any failed diagonal; a new build is started only
                    // after more than three tries.
                    if (diagonaltries > 3)
                    {
                        StartCoroutine(PlaceWords());
                    }

                    yield break;
                }
            }
        }

        // The general loop counts on from the diagonals already placed toward ten words.
        pickedwords = numberofplaceddiagonals;

        while (pickedwords < 10)
        {
            wordpick = Random.Range(0, Words.Length);

            if (Words[wordpick] != string.Empty)
            {
                // A return of -1 from AddWord means the word was not placed; the fourth such
                // failure starts a new build.
                if (_board.AddWord(Words[wordpick]) == -1)
                {
                    tries++;

                    if (tries > 3)
                    {
                        tries = 0;
                        StartCoroutine(PlaceWords());
                        yield break;
                    }
                }
                else
                {
                    if (!ArrangeGrid.PickedWordsList.Contains(Words[wordpick]))
                    {
                        ArrangeGrid.PickedWordsList.Add(Words[wordpick]);
                    }

                    pickedwords++;
                    numberofwords++;
                    Words[wordpick] = string.Empty;
                }
            }
        }

        if (pickedwords < 10)
        {
            PlaceWords();
        }

        // Copies the board into the UI, shifting indices to the one-based cell names.
        char[,] myboard = _board.GetBoard;

        for (int i = 0; i < 11; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                PlaceInRowCharacter(myboard[i, j], i + 1, j + 1);

            }
        }

        // Labels are made from the placed words before the remaining blanks get random letters.
        InstantiateWords(ArrangeGrid.PickedWordsList);
        PopulateRandomGrid();
        yield return null;

    }

    private void PlaceInRowCharacter(char word, int row, int column)
    {
        string name = (row) + "/" + column + "/" + "Text";

        GameObject inputObj = GameObject.Find(name);
        Text inputText = inputObj.GetComponent<Text>();
        inputText.text = word.ToString();


    }

    void SetBestTime()
    {
        int time = 0;
        // The best time is stored as a string of seconds; null, empty or "time" counts as 0.
        string ParsedTime = new SqliteManager().getBestTime(PackSelection.packName);

        if (ParsedTime == null || ParsedTime == string.Empty || ParsedTime == "time")
        {
            time = 0;
        }
        else
        {
            time = int.Parse(ParsedTime);
        }

        // For example, 125 gives 2 minutes and 5 seconds, shown as "02:05"; each part under 10
        // gets a leading zero.
        int minutes = time / 60;
        int seconds = time % 60;

        if (minutes < 10 && seconds < 10)
        {
            BestTime.GetComponent<Text>().text = "0" + minutes + ":" + "0" + seconds;
        }
        if (minutes < 10 && seconds >= 10)
        {
            BestTime.GetComponent<Text>().text = "0" + minutes + ":" + seconds;
        }
        if (minutes >= 10 && seconds < 10)
        {
            BestTime.GetComponent<Text>().text = minutes + ":" + "0" + seconds;
        }
        if (minutes >= 10 && seconds >= 10)
        {
            BestTime.GetComponent<Text>().text = minutes + ":" + seconds;
        }
    }

    /// <summary>
    /// Shows up to ten distinct words in random order, drawn from the whole list.
    /// </summary>
    public void InstantiateWords(List<string> words)
    {
        string word;

        // i rises only when a new label is made, so the loop stops at ten labels or when i equals
        // the list count. A repeated pick just draws again.
        for (int i = 0; i < 10; )
        {
            if (i == words.Count)
            {
                break;
            }

            int tmp = Random.Range(0, words.Count);
            word = words[tmp];

            if (instantiatedWordsList.Contains(word))
            {
                continue;
            }

            GameObject newCorrectWord = (GameObject)Instantiate(CorrectWord, Vector3.zero, Quaternion.identity);
            newCorrectWord.tag = "Correct";
            newCorrectWord.SetActive(true);
            newCorrectWord.transform.SetParent(CorrectWordParent.transform);
            newCorrectWord.GetComponentInChildren<Text>().text = word;
            newCorrectWord.transform.localScale = Vector3.one;
            i++;
            instantiatedWordsList.Add(word);
        }

    }
}
