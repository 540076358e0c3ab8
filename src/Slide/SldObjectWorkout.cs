/*
 * One workout row, tied to the shared GLOBAL.WorkoutStat entry for its workoutType. It keeps that
 * entry priced for the next level and shows its level, current stat, gain and energy cost.
 * TouchUpgrade hands the level-up to LevelMgr, then SetNeedAmount reprices the next level, and
 * SetUpgrade picks the max, affordable or disabled button before drawing the labels. The bFirst
 * flag makes the first refresh after loading keep the saved costs instead of growing them again.
 */
using BO.util;
using UnityEngine;
using UnityEngine.UI;
using Prj.Game;
using BO.Global;
using BO.Manager;

namespace Prj.Slide {
    public class SldObjectWorkout : SldObject {
        public DEFINE.WORKOUT	workoutType;
        public GameObject		gMaxBtn;
        public GameObject		gDisBtn;
        /// <summary>
        /// True until the first SetUpgrade; while it is set, SetNeedAmount only acts on level 1.
        /// </summary>
        private bool			bFirst = true;

        /// <summary>
        /// Reprices from whatever level LevelUpWorkout leaves in WorkoutStat, then saves workouts
        /// and energy. Tutorial step 6 advances only while a prompt is showing and that step isn't
        /// done yet.
        /// </summary>
        public override void TouchUpgrade() {
            LevelMgr.Inst.LevelUpWorkout(workoutType);
            SetNeedAmount();
            SetUpgrade();
            DataMgr.Inst.SaveWorkouts();
            DataMgr.Inst.SaveEnergy();
            DataMgr.Inst.SaveWaitEnergy();
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[6] && GLOBAL.bTuto ) {
                Prj.Tuto.TutoMgr.Inst.NextTuto();
            }
        }

        private void SetNeedAmount() {
            // A saved level above 1 already holds its next-level cost, so repricing it on first
            // display would raise the cost twice.
            if (bFirst && GLOBAL.WorkoutStat[(int)workoutType].iLevel != 1) {
                return;
            }
            if (GLOBAL.WorkoutStat[(int)workoutType].iLevel == 1) {
                GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost = DEFINE.iWorkoutInitCostVar[(int)workoutType];
                GLOBAL.WorkoutStat[(int)workoutType].fCurStat = 0;
                GLOBAL.WorkoutStat[(int)workoutType].fPlusStat = DEFINE.iWorkoutInitVar[(int)workoutType];
            } else if (GLOBAL.WorkoutStat[(int)workoutType].iLevel <= DEFINE.MAX_LEVEL) {
                GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost += (GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost * DEFINE.iWorkoutCostVar[(int)workoutType]) / 100;
                GLOBAL.WorkoutStat[(int)workoutType].fPlusStat = GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost / DEFINE.iWorkoutEpcVar[(int)workoutType];
                GLOBAL.WorkoutStat[(int)workoutType].fPlusStat -= GLOBAL.WorkoutStat[(int)workoutType].fCurStat;
                // In this branch a gain below 1, such as a computed -3, is raised to 1.
                if (GLOBAL.WorkoutStat[(int)workoutType].fPlusStat < 1) {
                    GLOBAL.WorkoutStat[(int)workoutType].fPlusStat = 1;
                }
            }
        }

        #region SET DATA

        public override void SetUpgrade() {
            if (bFirst) {
                SetNeedAmount();
                bFirst = false;
            }
            // From MAX_LEVEL on only the max button shows, and bLevelUp is cleared.
            if (GLOBAL.WorkoutStat[(int)workoutType].iLevel >= DEFINE.MAX_LEVEL) {
                GLOBAL.WorkoutStat[(int)workoutType].bLevelUp = false;
                gBtnAble.SetActive(false);
                gMaxBtn.SetActive(true);
                gDisBtn.SetActive(false);
            } else if (GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost <= GLOBAL.fEnergy) {
                GLOBAL.WorkoutStat[(int)workoutType].bLevelUp = true;
                gBtnAble.SetActive(true);
                gDisBtn.SetActive(false);
                GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_WORKOUT] = true;
            } else {
                GLOBAL.WorkoutStat[(int)workoutType].bLevelUp = false;
                gBtnAble.SetActive(false);
                gDisBtn.SetActive(true);
            }
            SetData();
        }

        public override void SetData() {
            // Stored levels start at 1, so the label shows one less: level 1 reads "lv. 0".
            tLv.text = "lv. " + (GLOBAL.WorkoutStat[(int)workoutType].iLevel - 1);
            if (GLOBAL.WorkoutStat[(int)workoutType].iLevel == 1) {
                tEnergy.text = "0";
                tBtnUp[0].text = "+" + Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                tBtnEnergy[0].text = Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
                // The second set of button labels is only filled while the level-up is affordable.
                if (GLOBAL.WorkoutStat[(int)workoutType].bLevelUp) {
                    tBtnUp[1].text = "+" + Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                    tBtnEnergy[1].text = Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
                }
            } else {
                tEnergy.text = Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fCurStat);
                tBtnUp[0].text = "+" + Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                tBtnEnergy[0].text = Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
                if (GLOBAL.WorkoutStat[(int)workoutType].bLevelUp) {
                    tBtnUp[1].text = "+" + Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                    tBtnEnergy[1].text = Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
                }
            }
            if (GLOBAL.WorkoutStat[(int)workoutType].bLevelUp) {
                tBtnUp[1].text = "+" + Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                tBtnEnergy[1].text = Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
            }
        }

        #endregion
    }
}
