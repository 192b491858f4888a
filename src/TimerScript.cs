using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts up play time and shows it as MM:SS in the Text component on the same object.
/// </summary>
public class TimerScript : MonoBehaviour {

    private string TimeString;
    private int minutes;
    private float seconds;
    private int intminutes, intseconds;

	// Use this for initialization
	void Start () {
        minutes = 0;
        seconds = 00;
	}

    void SetTimer()
    {
        // At rollover, seconds restarts at 0 and minutes grows by one. intminutes picks up the new
        // minute only on the next frame.
        if (intseconds > 59)
        {
            seconds = 0;
            minutes = minutes+1;
            intseconds=0;
        }

        // Values below 10 get a leading zero, e.g. 3 minutes 7 seconds shows "03:07".
        if(intseconds<10 && intminutes<10)
        {
            TimeString = "0" + intminutes + ":0" + intseconds;
            gameObject.GetComponent<Text>().text = TimeString;
        }
        else if (intseconds < 10 && intminutes >= 10)
        {
            TimeString = intminutes + ":0" + intseconds;
            gameObject.GetComponent<Text>().text = TimeString;
        }
        else if (intseconds >= 10 && intminutes < 10)
        {
            TimeString = "0"+ intminutes + ":" + intseconds;
            gameObject.GetComponent<Text>().text = TimeString;
        }
        else if (intseconds >= 10 && intminutes >= 10)
        {
            TimeString = intminutes + ":" + intseconds;
            gameObject.GetComponent<Text>().text = TimeString;
        }

    }

	// Update is called once per frame
	void Update () {
        // Whole seconds are shown, so 60 seconds triggers rollover. The values are read before
        // deltaTime is added, so the display runs one frame behind.
        intseconds = (int)seconds;
        intminutes = System.Convert.ToInt16(minutes);
        
        seconds += Time.deltaTime;

        SetTimer();
        
	}
}
