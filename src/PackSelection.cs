using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static state shared across scene loads, holding the selected pack and the game's progress
/// counter.
/// </summary>
public class PackSelection : MonoBehaviour {


    public static string packName = string.Empty;
    public static int numberoflevels = 0;
    public static List<string> Words = new List<string>();
    public static Sprite PackLogo;
    /// <summary>
    /// Reset to 0 by Start and by PauseMenuScript.RestartClicked.
    /// </summary>
    public static int wordcount = 0;
    // Use this for initialization
    void Start()
    {
        wordcount = 0;
    }


    
    // Update is called once per frame



    void Update () {
		
	}
}
