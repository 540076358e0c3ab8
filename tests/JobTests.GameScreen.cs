/*
 * Each test starts from Game.Boot, which takes key and value pairs named like the game's
 * PlayerPrefs keys. It then drives the game with Game.Do commands such as "tap <object> <method>
 * [argument]" and "wait <seconds>", and checks GLOBAL, PlayerPrefs, texts and which named objects
 * are active. GLOBAL and the managers' Inst fields are static, so every test boots first.
 * Player.Reset, Scenes.Boot and Player.Run restart the game on the same save.
 */
using System;
using BO.Global;
using BO.Manager;
using BO.util;
using Prj.Popup;
using UnityEngine;
using Xunit;

// The game screen: popup queue, panels, workouts, skins, tutorial, income, rewards, settings, job unlock.
// Income comes at each whole second, i.e. at the end of every second tap after a boot.
public partial class JobTests {
    [Fact]
    public void PopupQueue() {
        Game.Boot();
        // The second and third shows queue behind the open one: only PopupConfig is visible, each
        // close brings up the next in order, and the blocker stays until the queue is empty.
        Game.Do("tap PopupMgr ShowPopup POPUP_CONFIG", "tap PopupMgr ShowPopup POPUP_SALE",
            "tap PopupMgr ShowPopup POPUP_PHOTO");
        Assert.Equal("PopupConfig", Game.OpenPopup());
        Assert.True(Game.Active("Blocker"));
        Assert.False(Game.Active("PopupSale") || Game.Active("PopupPhoto"));
        Game.Do("tap PopupConfig TouchClose");
        Assert.Equal("PopupSale", Game.OpenPopup());
        Game.Do("tap PopupSale TouchClose");
        Assert.Equal("PopupPhoto", Game.OpenPopup());
        Assert.True(Game.Active("Blocker"));
        // HidePopupNow is checked with no tap or wait after it, so it leaves the popup and the
        // blocker hidden at once.
        PopupMgr.Inst.HidePopupNow();
        Assert.False(Game.Active("PopupPhoto") || Game.Active("Blocker"));
    }

    [Fact]
    public void PanelsSlideInSwapAndOut() {
        Game.Boot();
        Game.Do("tap SlideMgr TouchMuscle");
        Assert.True(Game.Active("Slide0") && Game.Active("CloseBtn") && GLOBAL.bSlideShow);
        foreach (string n in new[] { "Character", "Bg", "UI" }) {
            // 100 is DEFINE.MOVE_UP_Y; a tap lasts half a second, longer than the 0.3 s
            // SLIDE_IN_TIME, so the tweens have ended.
            Assert.Equal(100f, GameObject.Find(n).transform.localPosition.y);
        }
        Game.Do("tap SlideMgr TouchWorkout");
        Assert.True(Game.Active("Slide1") && Game.Active("Tab1Selected"));
        Assert.False(Game.Active("Slide0") || Game.Active("Tab0Selected"));
        Game.Do("tap CloseBtn TouchClose");
        Assert.False(Game.Active("Slide1") || Game.Active("CloseBtn") || GLOBAL.bSlideShow);
        foreach (string n in new[] { "Character", "Bg", "UI" }) {
            Assert.Equal(0f, GameObject.Find(n).transform.localPosition.y);
        }
        // While a popup is open, the shop tab opens nothing.
        Game.Do("tap PopupMgr ShowPopup POPUP_CONFIG", "tap SlideMgr TouchShop");
        Assert.False(Game.Active("Slide5") || GLOBAL.bSlideShow);
    }

    [Fact]
    public void WorkoutLevelUp() {
        // 150 energy covers the first PUSHUP level at iWorkoutInitCostVar[0] = 100, so the badge
        // shows at boot.
        Game.Boot(("fEnergy", "150"));
        Assert.True(Game.Active("Slide1Badge"));
        Game.Do("tap SlideMgr TouchWorkout", "tap Slide1 TouchLevelUp", "tap Workout0Up TouchUpgrade");
        // 150 - 100 = 50; the next cost, 115, is 100 plus iWorkoutCostVar[0]'s 15 %, and energy
        // per second becomes iWorkoutInitVar[0] = 1.
        Assert.Equal("50", GLOBAL.fEnergy.ToString());
        Assert.Equal("lv. 1", Game.Text("Lv"));
        Assert.Equal("115", GLOBAL.WorkoutStat[0].fLevelUpCost.ToString());
        Assert.Equal("1", GLOBAL.biEnergyPerSec.ToString());
        Game.Do("tap Slide1 TouchLevelUp");
        // With 50 energy the 115 cost is out of reach: both badges go, Workout0Dis replaces
        // Workout0Up, and tapping it leaves the cost as it was.
        Assert.False(Game.Active("Slide1BadgeSelected") || Game.Active("Workout0Up"));
        Assert.True(Game.Active("Workout0Dis"));
        Game.Do("tap Workout0Dis TouchUpgrade");
        Assert.Equal("115", GLOBAL.WorkoutStat[0].fLevelUpCost.ToString());
    }

    [Fact]
    public void SkinBuyWearTakeOff() {
        // MyJob 2 is BOXER, which pays iJobMoneyVar[2] = 40 a second.
        Game.Boot(("fMoney", "1500"), ("MyJob", 2));
        Game.Do("tap SlideMgr TouchSkin", "wait 0.5");
        Assert.True(Game.Active("Skin1_0Buy") && Game.Active("Slide4BadgeSelected"));
        T_BigInteger money = GLOBAL.fMoney;
        Game.Do("tap Skin1_0Buy TouchUpgrade");
        // Skin1_0 is cloth 0, tier 1, priced iSkinVal[1,0] = 1000 money; the purchase also wears
        // it, shows Cloth0 and opens the rating popup.
        Assert.Equal(money - 1000, GLOBAL.fMoney);
        Assert.True(GLOBAL.bClothSkinUnlock[0] && Game.Active("Skin1_0Worn") && Game.Active("Cloth0"));
        Assert.False(Game.Active("Skin1_0Buy") || Game.Active("Slide4BadgeSelected"));
        Assert.Equal("PopupRating", Game.OpenPopup());
        Assert.Equal("42", GLOBAL.biMoneyPerSec.ToString()); // 40 * 105 / 100
        Game.Do("tap PopupRating TouchClose", "tap Skin1_0Worn TouchClear");
        Assert.True(Game.Active("Skin1_0Wear"));
        // Taking the skin off drops its 5 % buff, back to the job's plain 40.
        Assert.Equal("40", GLOBAL.biMoneyPerSec.ToString());
        Assert.False(Game.Active("Skin1_0Worn") || Game.Active("Cloth0"));
        Game.Do("tap Skin1_0Wear TouchUpgrade");
        Assert.True(Game.Active("Skin1_0Worn") && Game.Active("Cloth0"));
    }

    [Fact]
    public void TutorialMuscleTabAdvancesStep2() {
        // Boots at stage 2, sub-step 0, with bTutoProcess0 and bTutoProcess1 set; tapping the
        // muscle tab moves to stage 3 and sub-step 1, sets bTutoProcess[2], swaps the prompt and
        // saves tutoIdx at once.
        Game.Boot(("bTutoCompleted", 0), ("tutoIdx", 2), ("tutoIdx1", 1), ("tutoIdx2", 0),
            ("bTutoProcess0", 1), ("bTutoProcess1", 1));
        // At start an affordable workout makes WorkoutSld place the step's prompt.
        Assert.True(GLOBAL.bTuto && Game.Active("Tuto_1_0(Clone)"));
        Game.Do("tap SlideMgr TouchMuscle");
        Assert.Equal(3, GLOBAL.tutoIdx);
        Assert.Equal(1, GLOBAL.tutoIdx2);
        Assert.True(GLOBAL.bTutoProcess[2] && Game.Active("Tuto_1_1(Clone)"));
        Assert.False(Game.Active("Tuto_1_0(Clone)"));
        Assert.Equal(3, PlayerPrefs.GetInt("tutoIdx"));
    }

    [Fact]
    public void IncomeEachSecondWithWornSkinBuff() {
        Game.Boot(("WorkoutStat0_iLevel", 2), ("WorkoutStat0_fCurStat", "5"), ("iSelectSkin1", 2),
            ("bClothSkinUnlock2", 1));
        T_BigInteger money = GLOBAL.fMoney, energy = GLOBAL.fEnergy;
        Game.Do("wait 3");
        // job 10 and workouts 5 a second, each +20% by the tier-3 cloth
        Assert.Equal(money + 36, GLOBAL.fMoney);
        Assert.Equal(energy + 18, GLOBAL.fEnergy);
        // The top bar shows amounts this small as plain digits.
        Assert.Equal(GLOBAL.fMoney.ToString(), Game.Text("UiMoney"));
        Assert.Equal(GLOBAL.fEnergy.ToString(), Game.Text("UiEnergy"));
    }

    [Fact]
    public void LoginRewardTakeOrDouble() {
        // WaitTime holds DateTime ticks; a time 100 s back makes the boot offer offline earnings
        // in PopupLogin.
        string ago = DateTime.Now.AddSeconds(-100).Ticks.ToString();
        Game.Boot(("WaitTime", ago), ("WorkoutStat0_iLevel", 2), ("WorkoutStat0_fCurStat", "5"));
        Assert.Equal("PopupLogin", Game.OpenPopup());
        // The range allows for time passing between taking the ticks and the boot.
        Assert.InRange(long.Parse(GLOBAL.biRewardMoney.ToString()), 980, 1020); // 10 a second
        // The energy reward is half the money reward, in whole numbers.
        Assert.Equal(GLOBAL.biRewardMoney / 2, GLOBAL.biRewardEnergy);
        T_BigInteger money = GLOBAL.fMoney, energy = GLOBAL.fEnergy;
        // Two taps on close before the popup has left pay once.
        GameObject.Find("PopupLogin").GetComponent<PopupLogin>().TouchClose();
        Game.Do("tap PopupLogin TouchClose");
        Assert.Null(Game.OpenPopup());
        Assert.Equal(money + GLOBAL.biRewardMoney, GLOBAL.fMoney);
        Assert.Equal(energy + GLOBAL.biRewardEnergy, GLOBAL.fEnergy);
        // Both totals are saved as strings right away.
        Assert.Equal(GLOBAL.fMoney.ToString(), PlayerPrefs.GetString("fMoney"));
        Assert.Equal(GLOBAL.fEnergy.ToString(), PlayerPrefs.GetString("fEnergy"));

        Game.Boot(("WaitTime", ago));
        money = GLOBAL.fMoney;
        // The double reward pays twice the money and closes the popup by itself within half a
        // second.
        Game.Do("tap PopupLogin TouchDoubleReward");
        Assert.Equal(money + GLOBAL.biRewardMoney * 2, GLOBAL.fMoney);
        Game.Do("wait 0.5");
        Assert.Null(Game.OpenPopup());
    }

    [Fact]
    public void DailyBonusOncePerDay() {
        Game.Boot(("DailyDay", ""));
        Assert.Equal("PopupDailybonus", Game.OpenPopup());
        // Closing pays 10 gems for the first day, saves iRewardDay as 1 and saves today's date as
        // yyyyMMdd.
        Game.Do("tap PopupDailybonus TouchClose");
        Assert.Equal(10, GLOBAL.iJewel);
        Assert.Equal("10", Game.Text("UiJewel"));
        Assert.Equal(1, PlayerPrefs.GetInt("iRewardDay"));
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), PlayerPrefs.GetString("DailyDay"));
        Player.Reset(); // restart on this save
        Scenes.Boot();
        // Player.Run(1f) runs a second so GAME loads again; the same day brings no popup and no
        // second payment.
        Player.Run(1f);
        Assert.Equal(1, GLOBAL.iRewardDay);
        Assert.Equal(10, GLOBAL.iJewel);
        Assert.Null(Game.OpenPopup());
    }

    [Fact]
    public void EventDailyBonus() {
        Game.Boot(("iEvtRewardDay", 3));
        // Day index 3 pays 40 gems and saves 4; the last day, index 14, pays 300.
        Game.Do("tap PopupMgr ShowPopup POPUP_DAILYEVTBONUS", "tap PopupDailyEvtbonus TouchClose");
        Assert.Equal(40, GLOBAL.iJewel);
        Assert.Equal("40", Game.Text("UiJewel"));
        Assert.Equal(4, PlayerPrefs.GetInt("iEvtRewardDay"));
        Assert.Null(Game.OpenPopup());
        Game.Boot(("iEvtRewardDay", 14));
        Game.Do("tap PopupMgr ShowPopup POPUP_DAILYEVTBONUS", "tap PopupDailyEvtbonus TouchClose");
        Assert.Equal(300, GLOBAL.iJewel);
    }

    [Fact]
    public void SettingsSoundSwitchesAndRate() {
        Game.Boot();
        Game.Do("tap PopupMgr ShowPopup POPUP_CONFIG", "tap PopupConfig TouchSfx");
        Assert.False(GLOBAL.bSFX);
        Assert.Equal(0, PlayerPrefs.GetInt("bSFX", 1));
        // With effects off only Sfx0 is shown, and the switch is saved as 0 under bSFX.
        Assert.True(Game.Active("Sfx0") && !Game.Active("Sfx1"));
        Game.Do("tap PopupConfig TouchBgm");
        // The music switch also stops the AudioSource, and a second tap starts it again.
        Assert.False(GLOBAL.bBGM || SoundMgr.Inst.bgm.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("bBGM", 1));
        Game.Do("tap PopupConfig TouchBgm");
        Assert.True(GLOBAL.bBGM && SoundMgr.Inst.bgm.isPlaying);
        // Game.Printed returns what the tap prints, and opening a link shows up there as a [url]
        // line.
        Assert.Contains("[url] market://", Game.Printed("tap PopupConfig TouchRate"));
    }

    [Fact]
    public void JobUnlockNotice() {
        // MyJob 2 gives the unlock popup the Boxer name and text; Share appears only after
        // TouchShareActive.
        Game.Boot(("MyJob", 2));
        Game.Do("tap PopupMgr ShowPopup POPUP_JOBUNLOCK");
        Assert.Equal("Boxer", Game.Text("JobName"));
        Assert.StartsWith("Step into the ring", Game.Text("JobDescription"));
        Assert.False(Game.Active("Share"));
        Game.Do("tap PopupJobunlock TouchShareActive");
        Assert.True(Game.Active("Share"));
        Game.Do("tap PopupJobunlock TouchClose");
        Assert.Null(Game.OpenPopup());
    }
}
