// Mini-games, training focus, rating, quit, sale, photo, pvp and saved progress.
using BO.Global;
using UnityEngine;
using Xunit;

public partial class JobTests {
    /// <summary>
    /// Object names of the eight mini-games; index i is in scene MINI(i+1), in the same order as
    /// the list in Scenes.
    /// </summary>
    static readonly string[] minis = { "Mini00", "Mini01", "Mini02", "Game00", "Mini04", "Mini05", "Jump_Rope", "Mini07" };

    // Closes the how-to popup of game i, which starts the round, then taps n times.
    static void Play(int i, int n) {
        Game.Do("tap PopupMiniTuto TouchClose");
        for (int t = 0; t < n; t++) {
            Game.Do("tap " + minis[i] + " TouchPlay");
        }
    }

    [Fact]
    public void MiniGamePicker() {
        Game.Boot();
        // Mini index 2 loads scene MINI3 and is stored as iSelectMiniType.
        Game.Do("tap PopupMgr ShowPopup POPUP_MINIGAME", "tap PopupMinigame TouchStartGame 2");
        Assert.Equal("MINI3", Player.curScene);
        Assert.Equal(2, GLOBAL.iSelectMiniType);
        Assert.True(Game.Active("Mini02"));
    }

    [Fact]
    public void MiniGameChoice() {
        // With only jobs 0 and 3 unlocked, only MiniBtn0 and MiniBtn3 are shown.
        Game.Boot(("bJobUnlock0", 1), ("bJobUnlock3", 1));
        Game.Do("tap PopupMgr ShowPopup POPUP_MINIGAME_SELECT");
        for (int i = 0; i < 8; i++) {
            Assert.Equal(i == 0 || i == 3, Game.Active("MiniBtn" + i));
        }
        Game.Do("tap MiniBtn3 TouchStartGame 3");
        Assert.Equal("PopupMiniStart", Game.OpenPopup());
        // Index 3 is PINGPONG, so the start popup names the ping-pong job.
        Assert.Equal("Ping-Pong", Game.Text("JobName"));
        Assert.StartsWith("Return the ball!", Game.Text("JobDescription"));
        // Closing the start popup returns to the picker rather than leaving it.
        Game.Do("tap PopupMiniStart TouchClose");
        Assert.Equal("PopupMiniSelect", Game.OpenPopup());
        Game.Do("tap MiniBtn3 TouchStartGame 3", "tap PopupMiniStart TouchStartGame");
        // Starting index 3 loads MINI4, whose game object is Game00.
        Assert.Equal("MINI4", Player.curScene);
        Assert.True(Game.Active("Game00"));
    }

    [Fact]
    public void MiniGamePlay() {
        for (int i = 0; i < 8; i++) {
            Game.Boot();
            Game.Do("tap PopupMgr ShowPopup POPUP_MINIGAME", "tap PopupMinigame TouchStartGame " + i);
            // Each mini scene opens with its how-to popup.
            Assert.Equal("PopupMiniTuto", Game.OpenPopup());
            // A tap before the how-to closes scores nothing.
            Game.Do("tap " + minis[i] + " TouchPlay");
            Assert.Equal(0, GLOBAL.miniScore);
            // The race, index 5, ends on its twentieth tap (MINI_RACE_STEP); the other games end
            // only after MINI_TIME, 10 s, so their result popup has to wait.
            Play(i, i == 5 ? 20 : 3);
            if (i != 5) {
                Assert.Null(Game.OpenPopup());
                Game.Do("wait " + DEFINE.MINI_TIME);
            }
            Assert.Equal("PopupMiniResult", Game.OpenPopup());
            // bMiniStart is off once the result popup shows.
            Assert.False(GLOBAL.bMiniStart);
            // The race scores the time of 20 taps half a second apart, in hundredths.
            Assert.Equal(i == 5 ? 1000 : 3, GLOBAL.miniScore);
            // The race's 1000 hundredths show as 10.
            Assert.Equal(i == 5 ? "10" : "3", Game.Text("Score"));
        }
    }

    [Fact]
    public void MiniGameResult() {
        // A saved best of 2 is below this round's 3, so the best is replaced.
        Game.Boot(("iJewel", 10), ("iFan", 5), ("miniBestScore0", 2));
        Game.Do("tap PopupMgr ShowPopup POPUP_MINIGAME", "tap PopupMinigame TouchStartGame 0");
        Play(0, 3);
        Game.Do("wait 10");
        // Score 3 gives 3 gems and 30 fans here; the ad doubles the gems to 6 and swaps BtnAd for
        // BtnGet2.
        Assert.Equal("3", Game.Text("Jewel"));
        Assert.Equal("30", Game.Text("Fan"));
        Game.Do("tap BtnAd TouchRewardAd");
        Assert.Equal("6", Game.Text("Jewel"));
        Assert.True(Game.Active("BtnGet2"));
        Assert.False(Game.Active("BtnAd"));
        Game.Do("tap BtnGet2 TouchReward");
        Assert.Equal("GAME", Player.curScene);
        // 10 + 6 = 16 gems and 5 + 30 = 35 fans, saved together with play count 1 and best score
        // 3, and the game scene is back.
        Assert.Equal((16, 35), (GLOBAL.iJewel, GLOBAL.iFan));
        Assert.Equal("16", Game.Text("UiJewel"));
        Assert.Equal(16, PlayerPrefs.GetInt("iJewel"));
        Assert.Equal(35, PlayerPrefs.GetInt("iFan"));
        Assert.Equal(1, PlayerPrefs.GetInt("miniPlaycnt0"));
        Assert.Equal(3, PlayerPrefs.GetInt("miniBestScore0"));

        // A race slower than 15 s pays nothing rather than taking gems and fans away.
        Game.Do("tap PopupMgr ShowPopup POPUP_MINIGAME", "tap PopupMinigame TouchStartGame 5", "tap PopupMiniTuto TouchClose", "wait 6");
        for (int s = 0; s < DEFINE.MINI_RACE_STEP; s++) {
            Game.Do("tap Mini05 TouchPlay");
        }
        // 6 s of waiting plus 20 half-second taps make 16 s, shown as 16, paying 0 gems and 0
        // fans.
        Assert.Equal("16 0 0", Game.Text("Score") + " " + Game.Text("Jewel") + " " + Game.Text("Fan"));
        Game.Do("tap PopupMiniResult TouchReward");
        Assert.Equal((16, 35), (GLOBAL.iJewel, GLOBAL.iFan));
    }

    [Fact]
    public void TrainingFocus() {
        // A saved 3 is RANDOM; TouchUp sets UPPER with the upper body's four parts and then opens
        // PopupSkin.
        Game.Boot(("muscleUpgradeType", 3));
        Game.Do("tap PopupMgr ShowPopup POPUP_MUSCLETYPE", "tap PopupMuscleType TouchUp");
        Assert.Equal(DEFINE.MUSCLE_UPGRADE_TYPE.UPPER, GLOBAL.muscleUpgradeType);
        Assert.Equal(new[] { DEFINE.MUSCLE_UP.UPPER, DEFINE.MUSCLE_UP.ARM_L, DEFINE.MUSCLE_UP.ARM_R, DEFINE.MUSCLE_UP.ABS }, GLOBAL.muscleUp);
        // The -1 default tells a missing key apart from the saved 0 of UPPER.
        Assert.Equal(0, PlayerPrefs.GetInt("muscleUpgradeType", -1));
        Assert.Equal("PopupSkin", Game.OpenPopup());
        Game.Do("tap PopupSkin TouchClose");
        Assert.Null(Game.OpenPopup());
        Game.Do("tap PopupMgr ShowPopup POPUP_MUSCLETYPE", "tap PopupMuscleType TouchBalance", "tap PopupSkin TouchClose");
        // BALANCE takes both arms and both legs.
        Assert.Equal(new[] { DEFINE.MUSCLE_UP.ARM_L, DEFINE.MUSCLE_UP.ARM_R, DEFINE.MUSCLE_UP.LEG_L, DEFINE.MUSCLE_UP.LEG_R }, GLOBAL.muscleUp);
        Game.Do("tap PopupMgr ShowPopup POPUP_MUSCLETYPE", "tap PopupMuscleType TouchCustom");
        Assert.Equal("PopupSelectMuscle", Game.OpenPopup());
        // Parts are stored in tap order: taps on 4, 5, 6 and 3 give HIP, LEG_L, LEG_R and ABS, and
        // OK saves CUSTOM as 4.
        Game.Do("tap PopupSelectMuscle TouchPart 4", "tap PopupSelectMuscle TouchPart 5", "tap PopupSelectMuscle TouchPart 6",
            "tap PopupSelectMuscle TouchPart 3", "tap PopupSelectMuscle TouchOk");
        Assert.Equal(DEFINE.MUSCLE_UPGRADE_TYPE.CUSTOM, GLOBAL.muscleUpgradeType);
        Assert.Equal(new[] { DEFINE.MUSCLE_UP.HIP, DEFINE.MUSCLE_UP.LEG_L, DEFINE.MUSCLE_UP.LEG_R, DEFINE.MUSCLE_UP.ABS }, GLOBAL.muscleUp);
        Assert.Equal(4, PlayerPrefs.GetInt("muscleUpgradeType"));
        Assert.Equal("PopupSkin", Game.OpenPopup());
    }

    [Fact]
    public void Rating() {
        Game.Boot();
        // Four stars light Star0..Star3; rating with four stars opens the store link and sets
        // bRating2, two stars does neither, and both close the popup.
        Game.Do("tap PopupMgr ShowPopup POPUP_RATING", "tap PopupRating TouchStar 4");
        for (int i = 0; i < 5; i++) {
            Assert.Equal(i < 4, Game.Active("Star" + i));
        }
        Assert.Contains("[url] market://", Game.Printed("tap PopupRating TouchRating"));
        Assert.True(GLOBAL.bRating2);
        Assert.Equal(1, PlayerPrefs.GetInt("bRating2"));
        Assert.Null(Game.OpenPopup());
        Game.Boot();
        Game.Do("tap PopupMgr ShowPopup POPUP_RATING", "tap PopupRating TouchStar 2");
        Assert.DoesNotContain("[url]", Game.Printed("tap PopupRating TouchRating"));
        Assert.False(GLOBAL.bRating2);
        Assert.Null(Game.OpenPopup());
    }

    [Fact]
    public void Quit() {
        Game.Boot();
        // Nothing is saved before the quit popup shows; showing it writes the defaults, such as
        // workout 0 at level 1 and job 0 unlocked.
        Assert.False(PlayerPrefs.HasKey("WorkoutStat0_iLevel"));
        Game.Do("tap PopupMgr ShowPopup POPUP_QUIT");
        Assert.Equal(1, PlayerPrefs.GetInt("WorkoutStat0_iLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("bJobUnlock0"));
        // Closing waits a second for the popup to leave, and only TouchQuit sets Player.bQuit.
        Game.Do("tap PopupQuit TouchClose", "wait 1");
        Assert.Null(Game.OpenPopup());
        Assert.False(Player.bQuit);
        Game.Do("tap PopupMgr ShowPopup POPUP_QUIT", "tap PopupQuit TouchQuit");
        Assert.True(Player.bQuit);
    }

    [Fact]
    public void Sale() {
        Game.Boot();
        Game.Do("tap PopupMgr ShowPopup POPUP_SALE", "tap PopupSale TouchClose");
        Assert.Null(Game.OpenPopup());
        Assert.False(Game.Active("Slide5"));
        // GoShop closes the sale popup and opens the shop panel, Slide5.
        Game.Do("tap PopupMgr ShowPopup POPUP_SALE", "tap PopupSale GoShop");
        Assert.Null(Game.OpenPopup());
        Assert.True(Game.Active("Slide5"));
        Assert.True(GLOBAL.bSlideShow);
    }

    [Fact]
    public void Photo() {
        Game.Boot();
        // TouchReset keeps the photo popup open, while TouchPhoto and TouchClose both close it.
        Game.Do("tap PopupMgr ShowPopup POPUP_PHOTO", "tap PopupPhoto TouchReset");
        Assert.Equal("PopupPhoto", Game.OpenPopup());
        Game.Do("tap PopupPhoto TouchPhoto");
        Assert.Null(Game.OpenPopup());
        Game.Do("tap PopupMgr ShowPopup POPUP_PHOTO", "tap PopupPhoto TouchClose");
        Assert.Null(Game.OpenPopup());
    }

    [Fact]
    public void Pvp() {
        Game.Boot();
        Game.Do("tap PopupMgr ShowPopup POPUP_PVPTUTO");
        // Two pages are shown one at a time, with Prev hidden on the first page and Next hidden on
        // the last.
        Assert.True(Game.Active("Page0") && Game.Active("BtnNext"));
        Assert.False(Game.Active("Page1") || Game.Active("BtnPrev"));
        Game.Do("tap BtnNext TouchNext");
        Assert.True(Game.Active("Page1") && Game.Active("BtnPrev"));
        Assert.False(Game.Active("Page0") || Game.Active("BtnNext"));
        Game.Do("tap BtnPrev TouchPrev");
        Assert.True(Game.Active("Page0") && Game.Active("BtnNext"));
        Assert.False(Game.Active("Page1") || Game.Active("BtnPrev"));
        Game.Do("tap PopupPvpTuto TouchClose");
        Assert.Null(Game.OpenPopup());
        Game.Do("tap PopupMgr ShowPopup POPUP_READYTOPVP");
        Assert.Equal("PopupReadyToPvp", Game.OpenPopup());
        Game.Do("tap PopupReadyToPvp TouchClose");
        Assert.Null(Game.OpenPopup());
    }

    [Fact]
    public void SavedProgress() {
        Game.Boot();
        // Values are set straight into GLOBAL and saved by showing the quit popup; the restart
        // below reloads them.
        GLOBAL.fMoney = 12345;
        GLOBAL.fEnergy = 678;
        GLOBAL.iJewel = 142;
        GLOBAL.iFan = 99;
        GLOBAL.WorkoutStat[2].iLevel = 7;
        GLOBAL.WorkoutStat[2].fLevelUpCost = 3000;
        GLOBAL.bClothSkinUnlock[2] = true;
        GLOBAL.iSelectSkin[1] = 2;
        GLOBAL.bBGM = false;
        GLOBAL.tutoIdx = 4;
        GLOBAL.iRewardDay = 3;
        GLOBAL.iEvtRewardDay = 5;
        GLOBAL.miniPlaycnt[4] = 6;
        GLOBAL.miniBestScore[4] = 77;
        GLOBAL.muscleUpgradeType = DEFINE.MUSCLE_UPGRADE_TYPE.BALANCE;
        GLOBAL.muscleUp[0] = DEFINE.MUSCLE_UP.LEG_R;
        Game.Do("tap PopupMgr ShowPopup POPUP_QUIT");
        Player.Reset();
        Scenes.Boot();
        Player.Run(1f);
        // The restart's first second pays 10 money + the worn skin's 20 %.
        Assert.Equal("12357", GLOBAL.fMoney.ToString());
        Assert.Equal("678", GLOBAL.fEnergy.ToString());
        Assert.Equal((142, 99), (GLOBAL.iJewel, GLOBAL.iFan));
        Assert.Equal(7, GLOBAL.WorkoutStat[2].iLevel);
        Assert.Equal("3000", GLOBAL.WorkoutStat[2].fLevelUpCost.ToString());
        Assert.True(GLOBAL.bClothSkinUnlock[2]);
        Assert.Equal(2, GLOBAL.iSelectSkin[1]);
        Assert.False(GLOBAL.bBGM);
        Assert.Equal(4, GLOBAL.tutoIdx);
        Assert.Equal((3, 5), (GLOBAL.iRewardDay, GLOBAL.iEvtRewardDay));
        Assert.Equal((6, 77), (GLOBAL.miniPlaycnt[4], GLOBAL.miniBestScore[4]));
        Assert.Equal(DEFINE.MUSCLE_UPGRADE_TYPE.BALANCE, GLOBAL.muscleUpgradeType);
        Assert.Equal(DEFINE.MUSCLE_UP.LEG_R, GLOBAL.muscleUp[0]);
        // A gem skin bought and a skin taken off are saved without the quit popup.
        Game.Do("tap SlideMgr TouchSkin", "tap Skin2_3Buy TouchUpgrade", "tap PopupRating TouchClose",
            "tap Skin1_2Worn TouchClear");
        Player.Reset();
        Scenes.Boot();
        Player.Run(1f);
        // Skin2_3 is face skin 3, tier 4, priced iSkinVal[2,3] = 100 gems, so 142 - 100 = 42;
        // taking off cloth 2 saves iSelectSkin[1] as -1.
        Assert.Equal((42, -1), (GLOBAL.iJewel, GLOBAL.iSelectSkin[1]));
    }
}
