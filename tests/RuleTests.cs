/*
 * Xunit tests for the game's rules, run by booting it from given saved values with Game.Boot and
 * then driving it through scripted taps and timed waits with Game.Do. Each test checks the outcome
 * through GLOBAL fields, which objects are active, popup texts and PlayerPrefs. Every fact calls
 * Game.Boot before anything else, so each one starts from the values it names.
 */
using System;
using System.Linq;
using BO.Global;
using BO.util;
using Prj.Popup;
using UnityEngine;
using Xunit;

public class RuleTests {
    /// <summary>
    /// Returns the level-up cost and the per-level gain of workout w as one "cost gain" string, so
    /// a single assert checks both.
    /// </summary>
    static string Cost(int w) {
        return GLOBAL.WorkoutStat[w].fLevelUpCost + " " + GLOBAL.WorkoutStat[w].fPlusStat;
    }

    // The active buttons of a skin card.
    static string Btns(string card) {
        // Checks the three buttons in a fixed order and joins the active ones with commas, so one
        // active button gives its bare name and none gives an empty string.
        return string.Join(",", new[] { "Buy", "Worn", "Wear" }.Where(b => Game.Active(card + b)));
    }

    [Fact]
    public void WorkoutCostGrowsByPercentGainIsCostTenthLessHeldStatAtLeastOne() {
        Game.Boot(("fEnergy", "1000"), ("WorkoutStat1_iLevel", 2), ("WorkoutStat1_fLevelUpCost", "100"),
            ("WorkoutStat1_fCurStat", "20"), ("WorkoutStat1_fPlusStat", "1"), ("WorkoutStat2_iLevel", 100));
        // The workout slide has to be open before its upgrade buttons respond.
        Game.Do("tap SlideMgr TouchWorkout");
        Assert.Equal("100 1", Cost(0));
        Game.Do("tap Workout0Up TouchUpgrade");
        // The costs 100, 115 and then 132 each match a 15% rise with the fraction dropped, since
        // 115 × 1.15 = 132.25.
        Assert.Equal("115 10", Cost(0));
        Game.Do("tap Workout0Up TouchUpgrade");
        Assert.Equal("132 2", Cost(0));
        // Workout1 has no saved cost, yet after one upgrade it shows the same 115 cost as
        // workout0.
        Game.Do("tap Workout1Up TouchUpgrade");
        Assert.Equal("115 1", Cost(1));
        // A workout saved at level 100 shows only its Max button, and one with no saved level
        // shows only Dis, so the three button states never overlap.
        Assert.True(Game.Active("Workout2Max"));
        Assert.False(Game.Active("Workout2Up") || Game.Active("Workout2Dis"));
        Assert.True(Game.Active("Workout3Dis"));
        Assert.False(Game.Active("Workout3Up") || Game.Active("Workout3Max"));
    }

    [Fact]
    public void SkinButtonsByStateTier4CostsGemsAndBadgeFollowsAffordable() {
        // Skin1_3 (100 gems) is the only locked skin that the save affords.
        Game.Boot(("iJewel", 100), ("bRating2", 1), ("bClothSkinUnlock1", 1), ("bFaceSkinUnlock0", 1), ("iSelectSkin2", 0),
            ("bFaceSkinUnlock3", 1), ("bHairSkinUnlock3", 1));
        // The badge is already up at boot, because one locked skin costs no more than the 100 gems
        // saved.
        Assert.True(Game.Active("Slide4Badge"));
        Game.Do("tap SlideMgr TouchSkin");
        Assert.Equal("Buy", Btns("Skin1_3"));
        // Skin1_0 shows none of the three buttons, the unlocked Skin1_1 offers Wear, and the
        // selected Skin2_0 shows Worn.
        Assert.Equal("", Btns("Skin1_0"));
        Assert.Equal("Wear", Btns("Skin1_1"));
        Assert.Equal("Worn", Btns("Skin2_0"));
        T_BigInteger money = GLOBAL.fMoney;
        // Buying spends all 100 gems and must not lower money. The bought skin then counts as
        // worn.
        Game.Do("tap Skin1_3Buy TouchUpgrade");
        Assert.Equal(0, GLOBAL.iJewel);
        Assert.True(GLOBAL.fMoney >= money);
        Assert.Equal("Worn", Btns("Skin1_3"));
        // After closing, the one-second wait lets tab 4 come back. With no gems left, no locked
        // skin is affordable, so the badge clears.
        Game.Do("tap SlideMgr TouchClose", "wait 1");
        Assert.True(Game.Active("Tab4"));
        Assert.False(Game.Active("Slide4Badge"));
    }

    [Fact]
    public void MiniGameResultPaysByEachGamesFormula() {
        int[] score = { 7, 57, 7, 7, 7, 1250, 7, 7 };
        int[] gems = { 7, 5, 7, 7, 7, 15, 21, 35 };
        int[] fans = { 70, 57, 70, 70, 70, 90, 210, 350 };
        // Each index is one mini-game, and its expected gems and fans sit at the same index in the
        // arrays above.
        for (int i = 0; i < 8; i++) {
            Game.Boot();
            Game.Do("tap PopupMgr ShowPopup POPUP_MINIGAME", "tap PopupMinigame TouchStartGame " + i,
                "tap PopupMiniTuto TouchClose");
            if (i == 5) {
                // The race: 20 steps, the last one 12.5 s after the start.
                Game.Do("wait 2.5");
                for (int s = 0; s < DEFINE.MINI_RACE_STEP; s++) {
                    Game.Do("tap Mini05 TouchPlay");
                }
            } else {
                // Every game except the race gets its score written straight into GLOBAL, and a
                // 10-second wait ends it.
                GLOBAL.miniScore = score[i];
                Game.Do("wait 10");
            }
            Assert.Equal("PopupMiniResult", Game.OpenPopup());
            Assert.Equal(i == 5 ? "12.5" : score[i].ToString(), Game.Text("Score"));
            Assert.Equal(gems[i] + " " + fans[i], Game.Text("Jewel") + " " + Game.Text("Fan"));
            // The popup texts and the GLOBAL payout fields must agree.
            Assert.Equal(gems[i] + " " + fans[i], GLOBAL.miniJewel + " " + GLOBAL.miniFan);
        }
    }

    [Fact]
    public void TutorialStage0PromptsAdvanceByThemselves() {
        Game.Boot(("bTutoCompleted", 0));
        Assert.True(GLOBAL.bTuto);
        // After 1.1 s the first prompt advances by itself to (1, 0, 1). Two more seconds move it
        // to (2, 1, 0) and end the prompt.
        Game.Do("wait 1.1");
        Assert.Equal((1, 0, 1), (GLOBAL.tutoIdx, GLOBAL.tutoIdx1, GLOBAL.tutoIdx2));
        Assert.True(GLOBAL.bTuto);
        Game.Do("wait 2");
        Assert.Equal((2, 1, 0), (GLOBAL.tutoIdx, GLOBAL.tutoIdx1, GLOBAL.tutoIdx2));
        Assert.False(GLOBAL.bTuto);
    }

    [Fact]
    public void TutorialStageRollsOverAndCompletesAfterStep12() {
        Game.Boot(("bTutoCompleted", 0), ("tutoIdx", 5), ("tutoIdx1", 2));
        // From step 5 of stage 2, a single upgrade advances two steps to step 7 and stage 3. It
        // resets the third index to 0 and saves the stage to PlayerPrefs.
        Game.Do("tap SlideMgr TouchWorkout", "tap Workout0Up TouchUpgrade");
        Assert.Equal((7, 3, 0), (GLOBAL.tutoIdx, GLOBAL.tutoIdx1, GLOBAL.tutoIdx2));
        Assert.Equal(3, PlayerPrefs.GetInt("tutoIdx1"));
        Assert.False(GLOBAL.bTutoCompleted);

        // Booting at step 12 of stage 5 and opening the shop completes the tutorial and saves the
        // flag as 1.
        Game.Boot(("bTutoCompleted", 0), ("tutoIdx", 12), ("tutoIdx1", 5));
        Game.Do("tap SlideMgr TouchShop");
        Assert.True(GLOBAL.bTutoCompleted);
        Assert.Equal(1, PlayerPrefs.GetInt("bTutoCompleted"));
    }

    [Fact]
    public void DailyBonusWrapsAfterDay6AndEventDay14Pays300() {
        Game.Boot(("DailyDay", ""), ("iRewardDay", 6), ("iRewardAllDay", 13), ("iEvtRewardDay", 14));
        // Day 6 wraps back to 0 and the all-day count goes from 13 to 14, for 100 gems. The event
        // reward for day 14 then adds 300, for 400 in all.
        Game.Do("tap PopupDailybonus TouchClose");
        Assert.Equal(100, GLOBAL.iJewel);
        Assert.Equal((0, 14), (GLOBAL.iRewardDay, GLOBAL.iRewardAllDay));
        Assert.Equal(0, PlayerPrefs.GetInt("iRewardDay"));
        Assert.Equal(14, PlayerPrefs.GetInt("iRewardAllDay"));
        Game.Do("tap PopupMgr ShowPopup POPUP_DAILYEVTBONUS", "tap PopupDailyEvtbonus TouchClose");
        Assert.Equal(400, GLOBAL.iJewel);
    }

    [Fact]
    public void PopupQueueIgnoresRepeatAndInsertGoesFirst() {
        Game.Boot();
        Game.Do("tap PopupMgr ShowPopup POPUP_CONFIG");
        // The repeated request queues only one quit popup, and the insert puts the photo popup
        // ahead of it.
        PopupMgr.Inst.AddWaitPopup(DEFINE.POPUP.POPUP_QUIT);
        PopupMgr.Inst.AddWaitPopup(DEFINE.POPUP.POPUP_QUIT);
        PopupMgr.Inst.InsertWaitPopup(DEFINE.POPUP.POPUP_PHOTO);
        Game.Do("tap PopupConfig TouchClose");
        Assert.Equal("PopupPhoto", Game.OpenPopup());
        Game.Do("tap PopupPhoto TouchClose");
        Assert.Equal("PopupQuit", Game.OpenPopup());
        // Once the last queued popup closes and one second passes, nothing is open and bPopupShow
        // is false.
        Game.Do("tap PopupQuit TouchClose", "wait 1");
        Assert.Null(Game.OpenPopup());
        Assert.False(GLOBAL.bPopupShow);
    }

    [Fact]
    public void PopupRequestDuringTutorialPromptIsDropped() {
        Game.Boot(("bTutoCompleted", 0));
        Assert.True(GLOBAL.bTuto);
        Game.Do("tap PopupMgr ShowPopup POPUP_CONFIG");
        Assert.Null(Game.OpenPopup());
        // The request made during the prompt is dropped, not queued, so nothing opens after the
        // tutorial ends either.
        Game.Do("wait 4");
        Assert.False(GLOBAL.bTuto);
        Assert.Null(Game.OpenPopup());
    }

    [Fact]
    public void LoginRewardOnlyWhenSavedTimeGivesIncome() {
        // No saved time, or a saved time of now, opens no popup. A time 100.5 s in the past yields
        // 1000 money.
        Game.Boot();
        Assert.Null(Game.OpenPopup());
        Game.Boot(("WaitTime", DateTime.Now.Ticks.ToString()));
        Assert.Null(Game.OpenPopup());
        // No workout stat: energy earns nothing, the job's money alone opens it.
        Game.Boot(("WaitTime", DateTime.Now.AddSeconds(-100.5).Ticks.ToString()));
        Assert.Equal("PopupLogin", Game.OpenPopup());
        Assert.Equal("0 1000", GLOBAL.biRewardEnergy + " " + GLOBAL.biRewardMoney);
    }

    [Fact]
    public void NumbersFormatAtUnitBoundaries() {
        (long, string)[] cases = { (999, "999"), (1000, "1.00K"), (1234, "1.23K"), (999999, "999.99K"),
            (1000000, "1.00M"), (1000000000000, "1.00T"), (1000000000000000, "1.00aa") };
        // Values keep two decimals without rounding up, so 999999 reads as 999.99K and not 1.00M.
        foreach ((long v, string s) in cases) {
            Assert.Equal(s, Utils.formatNumberBI(v));
        }
    }
}
