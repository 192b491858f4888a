/*
 * Tests of the main menu scene (index 0), each starting from the fresh launch state GameTest sets
 * up. A test opens the scene in a chosen UI language, drives it with Do lines (taps by object
 * path, back, waits), then checks which objects exist through Find and TextOf, the values in
 * PlayerPrefs and the lines printed to the captured Output. Store purchases are simulated by
 * raising StoreEvents.OnMarketPurchase directly. Where a test reopens scene 0, it checks that
 * state kept in PlayerPrefs and static fields carries across the reload.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensInTheDeviceLanguageWithSavedUnlocks()
    {
        // Set before the scene opens, so the menu already finds Pack7 bought when it builds its
        // list; Pack8 has no value and keeps its lock.
        PlayerPrefs.SetString("Pack7", "Purchased");
        // The "es" culture makes Application.systemLanguage return Spanish, so every checked label
        // is the Spanish text.
        Open(0, "es");

        Assert.Equal("Partida rápida", TextOf("QuickPlay"));
        Assert.Equal("Mis paquetes", TextOf("MyPacks"));
        Assert.Equal("Paquete de palabras 3", TextOf("List/Pack3/Text"));
        Assert.Equal("Salir del juego", Script<BackButtonScript>().QuitMessage.GetComponent<Text>().text);
        Assert.Null(Find("Pack7/Lock"));
        Assert.NotNull(Find("Pack8/Lock"));
    }

    [Fact]
    public void ListAndUnlocksPanelsSwitch()
    {
        Open(0);
        // The short wait gives the panel switch time to finish before the objects are looked up.
        Do("tap Store", "wait 0.1");
        Assert.NotNull(Find("Unlocks/Items"));
        Assert.Null(Find("List"));

        Do("tap MyPacks");
        Assert.NotNull(Find("List"));
        Assert.Null(Find("Unlocks"));
    }

    [Fact]
    public void UnlockedPackAndQuickPlayOpenThePuzzle()
    {
        Open(0);
        Do("tap List/Pack2", "wait 0.1");
        Assert.Equal("Pack2", PackSelection.packName);
        Assert.NotNull(Find("1/1/Text"));

        Do("tap Lobby");
        // Leaving the puzzle for the lobby removes the Lobby object; Open(0) then reloads the menu
        // for the quick-play half.
        Assert.Null(Find("Lobby"));
        Open(0);
        Do("tap QuickPlay", "wait 0.1");
        // Quick play may pick any of the first four packs, so the test accepts each of them.
        Assert.Contains(PackSelection.packName, new[] { "Pack1", "Pack2", "Pack3", "Pack4" });
        Assert.NotNull(Find("1/1/Text"));
    }

    [Fact]
    public void RatingAndLikingUnlockTheirGroupsForGood()
    {
        Open(0);
        Do("tap List/Pack4");
        // A locked pack in the first group opens the rating page instead of a puzzle and unlocks
        // packs 3 to 6 together, while Pack7 stays locked and no grid cell appears.
        Assert.Contains("open: market://details?id=com.example.wordsearch", Output.ToString());
        foreach (int n in new[] { 3, 4, 5, 6 }) Assert.Null(Find("Pack" + n + "/Lock"));
        Assert.NotNull(Find("Pack7/Lock"));
        Assert.Null(Find("1/1/Text"));

        Do("tap List/Pack9");
        Assert.Contains("open: https://www.facebook.com/Sample-Studio-000000000000000/", Output.ToString());
        foreach (int n in new[] { 7, 8, 9, 10 }) Assert.Null(Find("Pack" + n + "/Lock"));

        // Reloading the menu shows that both groups stay unlocked after the scene is rebuilt.
        Open(0);
        foreach (int n in new[] { 3, 4, 5, 6, 7, 8, 9, 10 }) Assert.Null(Find("Pack" + n + "/Lock"));
    }

    [Fact]
    public void LikingOpensTheFacebookAppWhenInstalled()
    {
        // GameTest clears this static list before each test, so the package counts as installed
        // only for this test.
        AndroidJavaObject.InstalledPackages.Add("com.facebook.katana");
        Open(0);
        Do("tap List/Pack7");
        Assert.Contains("open: fb://page/000000000000000", Output.ToString());
        Assert.Null(Find("Pack7/Lock"));
    }

    [Fact]
    public void ExitDialogCancelsOrQuits()
    {
        Open(0);
        Do("back");
        Assert.Equal("Are you sure you want to leave?", TextOf("ConfirmMessage"));
        Do("tap No");
        Assert.Null(Find("ExitCanvas"));
        Assert.True(Player.Running);

        Do("back", "tap Yes");
        // Application.Quit saves PlayerPrefs and sets Player.Running to false.
        Assert.False(Player.Running);
    }

    [Fact]
    public void SettingsToggleSoundAndUnlockByRatingAndLiking()
    {
        Open(0);
        Do("tap Settings", "wait 0.1");
        Assert.Equal("Sounds", TextOf("Sounds"));
        Assert.Equal("Like us on Facebook", TextOf("Like"));
        Assert.NotNull(Find("SoundsChecked"));

        Do("tap Sounds");
        // Turning sounds off is saved as the string "OFF".
        Assert.Equal("OFF", PlayerPrefs.GetString("Sounds", ""));
        Assert.NotNull(Find("SoundsUnChecked"));

        Do("tap RateUs", "tap Like");
        Assert.Contains("open: amzn://apps/android?p=com.example.wordsearch", Output.ToString());
        Assert.Contains("open: https://www.facebook.com/example-studio-000000000000000/", Output.ToString());
        Assert.Equal("Purchased", PlayerPrefs.GetString("Pack4", ""));

        Do("back");
        Assert.NotNull(Find("WelcomeCanvas"));
        Open(0);
        Assert.Null(Find("Pack4/Lock"));
        Assert.Equal("OFF", SettingsScript.SoundsStatus);
    }

    [Fact]
    public void StoreAsksTheMarketAndUnlocksOnlyOnACompletedPurchase()
    {
        Open(0);
        Do("tap Store", "tap Pack6Locked/Pack6");
        Assert.Contains("not paid", Output.ToString());
        Assert.Equal("", PlayerPrefs.GetString("Pack6", ""));

        // The purchase arrives with an empty payload and no extras, which is enough to mark the
        // pack bought.
        StoreEvents.OnMarketPurchase(StoreItems.Pack6, "", new Dictionary<string, string>());
        Assert.Equal("Purchased", PlayerPrefs.GetString("Pack6", ""));
        GeneralScript menu = Script<GeneralScript>();
        Assert.True(menu.Pack6.activeSelf);
        Assert.False(menu.Pack6Locked.transform.parent.gameObject.activeSelf);
        Assert.True(menu.Pack7Locked.activeInHierarchy);

        StoreEvents.OnMarketPurchase(StoreItems.RemoveAds, "", new Dictionary<string, string>());
        Assert.Equal("Purchased", PlayerPrefs.GetString("RemoveAds", ""));
        // Removing ads also stores the NoInter value.
        Assert.Equal("Purchased", PlayerPrefs.GetString("NoInter", ""));
        Assert.Null(Find("RemoveAdsLocked"));
    }

    [Fact]
    public void PopulatePacksWantsPurchasedForPacksFourAndFiveAndAnyValueForSixToTen()
    {
        Open(0);
        // These values are written after the menu has built its list, so PopulatePacks is sent
        // again to re-read them: packs 4 and 5 accept only "Purchased", pack 8 accepts "yes", and
        // pack 9, having no value, stays locked.
        PlayerPrefs.SetString("Pack4", "yes");
        PlayerPrefs.SetString("Pack5", "Purchased");
        PlayerPrefs.SetString("Pack8", "yes");
        Find("WelcomeCanvas").SendMessage("PopulatePacks");

        Assert.NotNull(Find("Pack4/Lock"));
        Assert.Null(Find("Pack5/Lock"));
        GeneralScript menu = Script<GeneralScript>();
        Assert.True(menu.Pack8.activeSelf);
        Assert.False(menu.Pack8Locked.transform.parent.gameObject.activeSelf);
        Assert.False(menu.Pack9.activeSelf);
        Assert.True(menu.Pack9Locked.activeSelf);
    }

    [Fact]
    public void BannerShowsAtTheBottomUntilAdsAreRemoved()
    {
        Player.Step = 0.25f; // frames longer than 0.2 s, as while a scene loads
        Open(0);
        // The banner is created and shown once enough time has passed in these longer frames.
        Do("wait 1.2");
        Assert.Contains("ANDROID_BANNER_ID created, SmartBanner at Bottom", Output.ToString());
        Assert.Contains("ANDROID_BANNER_ID shown", Output.ToString());

        Do("tap Store");
        StoreEvents.OnMarketPurchase(StoreItems.RemoveAds, "", new Dictionary<string, string>());
        Do("wait 0.1");
        Assert.Contains("ANDROID_BANNER_ID hidden", Output.ToString());
    }

    [Fact]
    public void InterstitialFollowsASolvedPuzzleUnlessRemoved()
    {
        Open(0);
        Do("tap List/Pack1", "wait 0.1");
        Solve();
        Do("wait 0.2");
        Assert.Contains("ANDROID_INTERSTITIAL_ID shown", Output.ToString());

        Do("tap WinCanvas/Lobby", "tap Store");
        StoreEvents.OnMarketPurchase(StoreItems.RemoveAds, "", new Dictionary<string, string>());
        // Clearing the captured output leaves only the second solve's lines for the check that no
        // interstitial is shown.
        Output.GetStringBuilder().Clear();
        Do("tap MyPacks", "tap List/Pack1", "wait 0.1");
        Solve();
        Do("wait 0.2");
        Assert.NotNull(Find("WinCanvas"));
        Assert.DoesNotContain("ANDROID_INTERSTITIAL_ID shown", Output.ToString());
    }

    [Fact]
    public void ShareMarksItDoneAndOpensThePage()
    {
        Open(0);
        Do("tap Share");
        Assert.Equal("Purchased", UnlockSettings.FBShareDone);
        Assert.Contains("open: https://www.facebook.com/example-studio-000000000000000/", Output.ToString());
        // The test also expects the notice that SendMessage found no receiver for SetHeaderText in
        // this scene.
        Assert.Contains("SendMessage SetHeaderText has no receiver!", Output.ToString());
    }
}
