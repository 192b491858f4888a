// The Unity player's part: the game's scenes, built in code as the scene files would hold them.
// Only the objects, names, tags, components and button wiring the scripts use; no art (clips and
// the font are blank placeholders).
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register must run before a scene is opened, since each scene exists only as a builder method
/// handed to BuildSettings under its index and name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The indexes are the numbers Program accepts as its first argument: 0, the default, opens
        // the menu, 1 the puzzle and 2 the sample.
        BuildSettings.AddScene(0, "Menu", Menu);
        BuildSettings.AddScene(1, "MainScene", Puzzle);
        BuildSettings.AddScene(2, "Sample", Sample);
    }

    /// <summary>
    /// The parent is set before the active flag, and an inactive object hides its whole subtree
    /// from Find and FindObjectsOfType, because activeInHierarchy checks every parent.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every label carries a Text, which Program.Print lists once its text is non-empty, unless the
    /// label's parent name starts with a digit.
    /// </summary>
    static GameObject Label(string name, GameObject parent, string text = "", bool active = true)
    {
        GameObject go = New(name, parent, active);
        go.AddComponent<Text>().text = text;
        return go;
    }

    /// <summary>
    /// A button is also an empty label, so a tap can find it by name and invoke the listener bound
    /// here, on the instance given at build time.
    /// </summary>
    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject go = Label(name, parent);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    /// <summary>Sets a numbered field, such as Pack6Lock, as the scene file would.</summary>
    static void Set(object script, string field, object value)
    {
        // GetField with no binding flags finds only public instance fields, so the name must match
        // one exactly or GetField gives null and SetValue throws.
        script.GetType().GetField(field).SetValue(script, value);
    }

    static AudioClip Clip(string name)
    {
        // Only the name is set; AudioSource.Play prints it, so a played sound shows in the output
        // as this name.
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Shared by the menu and the puzzle: the checked mark starts shown and the unchecked one
    /// hidden, both as children of the Sounds button.
    /// </summary>
    static SettingsScript Settings(GameObject canvas, AudioSource audio, AudioClip tap)
    {
        SettingsScript settings = canvas.AddComponent<SettingsScript>();
        settings.SettingsCanvas = canvas;
        settings.audioSource = audio;
        settings.TapClip = tap;
        settings.SettingsText = Label("SettingsText", canvas);
        settings.SoundsText = Button("Sounds", canvas, settings.SoundsClicked);
        settings.SoundsChecked = Label("SoundsChecked", settings.SoundsText, "[x]");
        settings.SoundsUnChecked = Label("SoundsUnChecked", settings.SoundsText, "[ ]", false);
        settings.RateUsText = Button("RateUs", canvas, settings.RateUsClicked);
        settings.LikeOnFacebookText = Button("Like", canvas, settings.FacebookClicked);
        return settings;
    }

    static void Menu()
    {
        AudioSource audio = New("Audio").AddComponent<AudioSource>();
        AudioClip tap = Clip("Tap");
        GameObject welcome = New("WelcomeCanvas");
        GeneralScript general = welcome.AddComponent<GeneralScript>();
        GameObject settings = New("SettingsCanvas", null, false);
        GameObject exit = New("ExitCanvas", null, false);

        // This script holds the canvases and both exit buttons' handlers, and the menu's
        // QuickPlay, Settings and Close buttons are wired to it rather than to GeneralScript.
        BackButtonScript back = New("EventSystem").AddComponent<BackButtonScript>();
        back.WelcomeCanvas = welcome;
        back.SettingsCanvas = settings;
        back.ExitCanvas = exit;
        back.audioSource = audio;
        back.TapClip = tap;
        back.QuitMessage = Label("QuitMessage", exit);
        back.ConfirmMessage = Label("ConfirmMessage", exit);
        Button("Yes", exit, back.ExitConfirmed);
        Button("No", exit, back.ExitCanceled);

        general.QuickPlay = Button("QuickPlay", welcome, back.QuickPlayClicked);
        general.MyPacksText = Button("MyPacks", welcome, general.ListClicked);
        general.StoreText = Button("Store", welcome, general.UnlocksClicked);
        Button("Settings", welcome, back.SettingsClicked);

        // Each pack is a button tagged Pack; its child 3 is the lock, shown on packs 3 to 10.
        general.List = New("List", welcome);
        // Children are added as Background, Text, Icon, Lock, and that order must stay, since the
        // lock is reached as child 3; for example, pack 7 gets an active lock set on both scripts
        // and is itself set as Pack7.
        for (int n = 1; n <= 10; n++)
        {
            GameObject pack = New("Pack" + n, general.List);
            pack.tag = "Pack";
            // The lambda captures pack, declared inside the loop body, so each listener gets its
            // own pack; n is not captured, so the shared for variable causes no trouble.
            pack.AddComponent<Button>().onClick.AddListener(() => back.packClicked(pack));
            New("Background", pack);
            Set(general, "Pack" + n + "Text", Label("Text", pack));
            New("Icon", pack);
            // Packs 1 and 2 still get a lock object, but it is inactive and no script field points
            // to it.
            GameObject packLock = Label("Lock", pack, "locked", n >= 3);
            if (n >= 3)
            {
                Set(general, "Pack" + n + "Lock", packLock);
                Set(back, "Pack" + n + "Lock", packLock);
            }
            if (n >= 6) Set(general, "Pack" + n, pack);
        }

        // The store page: the locked packs 6 to 10, each in an entry of its own, and Remove ads.
        general.Unlocks = New("Unlocks", welcome);
        // Items starts inactive, so none of the store entries can be found, tapped or printed
        // until a script activates it.
        GameObject items = New("Items", general.Unlocks, false);
        New("StoreSript").AddComponent<StoreInitializeScript>();
        for (int n = 6; n <= 10; n++)
        {
            // The entry is made first as a child of Items, then the locked object inside it,
            // giving paths such as Pack6Entry/Pack6Locked.
            GameObject locked = New("Pack" + n + "Locked", New("Pack" + n + "Entry", items));
            Set(general, "Pack" + n + "Locked", locked);
            Set(general, "Pack" + n + "LockedText", Label("Text", locked));
            // This button is named like the pack in List, so once Items is active, tap Pack6 finds
            // the List one, created first, and Pack6Locked/Pack6 reaches the store one.
            BuyButton("Pack" + n, locked);
        }
        GameObject removeAds = New("RemoveAdsLocked", items);
        general.RemoveAdsText = Label("RemoveAdsText", removeAds);
        BuyButton("RemoveAds", removeAds);

        Settings(settings, audio, tap);
        // In the menu Close goes to BackButtonScript; the puzzle wires its Close to the
        // SettingsScript instead.
        Button("Close", settings, back.CloseSettingsClicked);

        GameObject ads = New("Ads");
        // AdBanner gets the ad script on its own object through myadds.
        ads.AddComponent<AdBanner>().myadds = ads.AddComponent<GoogleMobileAdsDemoScript>();

        SocialSharingScript sharing = New("Scripts").AddComponent<SocialSharingScript>();
        Button("Share", welcome, sharing.FBShareApplication);
    }

    static void BuyButton(string name, GameObject parent)
    {
        GameObject button = New(name, parent);
        StoreButtonClick click = button.AddComponent<StoreButtonClick>();
        // The button passes itself to the handler, whose name is used as it stands.
        button.AddComponent<Button>().onClick.AddListener(() => click.OnButotnClick(button));
    }

    static void Puzzle()
    {
        // ArrangeGrid comes first, so its Start lays the board before TouchController's Start.
        ArrangeGrid grid = New("Grid").AddComponent<ArrangeGrid>();
        TouchController touch = New("Controller").AddComponent<TouchController>();
        AudioSource audio = New("Audio").AddComponent<AudioSource>();
        AudioClip tap = Clip("Tap");
        touch.audioSource = audio;
        touch.TapClip = tap;
        touch.RightClip = Clip("Right");
        touch.WrongClip = Clip("Wrong");
        touch.Tada = Clip("Tada");

        GameObject game = New("GameCanvas");
        GameObject pause = New("PauseMenuCanvas", null, false);
        GameObject settings = New("SettingsCanvas", null, false);
        GameObject win = New("WinCanvas", null, false);
        touch.GameCanvas = game;
        touch.PauseMenuCanvas = pause;
        touch.SettingsCanvas = settings;
        touch.WinCanvas = win;
        touch.headerText = Label("Header", game);
        touch.TimerText = Label("Timer", game);
        touch.TimerText.AddComponent<TimerScript>();
        touch.WordsFound = Label("WordsFound", game);
        // Stored as the Button component, unlike the Text fields, which hold GameObjects.
        touch.PauseButton = Button("Pause", game, touch.PauseGame).GetComponent<Button>();

        grid.WinCanvas = win;
        grid.BestTimeText = Label("BestTimeText", game);
        grid.BestTime = Label("BestTime", game);
        grid.WordsFoundText = Label("WordsFoundText", game);
        grid.GridFont = new Font { name = "Grid" };
        grid.TextBlock = New("TextBlock", game);
        grid.TextBlock.AddComponent<VerticalLayoutGroup>();
        // The board is 11 by 11 and named by numbers: row r holds cell c, so Program reaches a
        // cell as r/c and its letter as r/c/Text, and Print skips these texts because their parent
        // name is a digit.
        for (int r = 1; r <= 11; r++)
        {
            GameObject row = New(r.ToString(), grid.TextBlock);
            row.AddComponent<HorizontalLayoutGroup>();
            Set(grid, "Row" + r, row);
            for (int c = 1; c <= 11; c++)
            {
                GameObject cell = New(c.ToString(), row);
                // The position follows the grid: for example, cell 3/5 sits at (5, -3, 0), so rows
                // grow downward in 30 by 30 cells.
                cell.transform.position = new Vector3(c, -r, 0);
                cell.transform.sizeDelta = new Vector2(30, 30);
                Label("Text", cell);
            }
        }
        grid.CorrectWordParent = New("Words", game);
        // The word box starts inactive, so neither it nor its Text is found or printed while it
        // stays so.
        grid.CorrectWord = New("CorrectWord", game, false);
        grid.CorrectWord.AddComponent<Image>();
        Label("Text", grid.CorrectWord);
        touch.detectcolorparent = New("Highlights", game);
        touch.detectcolor = New("ColorDetect", game, false);
        touch.detectcolor.AddComponent<Image>();

        // The pause canvas starts inactive, so this script is skipped by FindObjectsOfType until
        // the canvas is shown.
        PauseMenuScript menu = pause.AddComponent<PauseMenuScript>();
        menu.GameCanvas = game;
        menu.PauseMenuCanvas = pause;
        menu.SettingsCanvas = settings;
        menu.WinCanvas = win;
        menu.audioSource = audio;
        menu.TapClip = tap;
        menu.GamePausedText = Label("GamePaused", pause);
        menu.ResumeText = Button("Resume", pause, menu.ResumeGame);
        // Restart and Lobby also exist on the win canvas; a bare name taps the first active one,
        // while PauseMenuCanvas/Restart picks this one.
        menu.RestartText = Button("Restart", pause, menu.RestartClicked);
        menu.SettingsText = Button("Settings", pause, menu.SettingsClicked);
        menu.LobbyText = Button("Lobby", pause, menu.LobbyClicked);

        SettingsScript settingsScript = Settings(settings, audio, tap);
        // Unlike the menu's, the puzzle's settings also know the pause and game canvases.
        settingsScript.PauseCanvas = pause;
        settingsScript.GameCanvas = game;
        Button("Close", settings, settingsScript.CloseSettingsClicked);

        WinScript winScript = win.AddComponent<WinScript>();
        winScript.YourTime = Label("YourTime", win);
        winScript.BestTime = Label("WinBestTime", win);
        Button("Restart", win, winScript.RestartClicked);
        Button("Lobby", win, winScript.LobbyClicked);
    }

    static void Sample()
    {
        New("Localization").AddComponent<MyLocalizedScript>();
        GameObject greeting = Label("Greeting", New("Canvas"));
        // The greeting starts with empty text, so Print lists it only after a script writes a
        // value into it.
        greeting.AddComponent<LocalizedText>().localizedKey = "Hello";
    }
}
