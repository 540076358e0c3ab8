using System;
using UnityEngine;
using BO.Global;
using BO.Manager;
using BO.util;
using Prj.Popup;
using Prj.Slide;
using Prj.UI;

namespace Prj.Game {
    /// <summary>
    /// Idle income: money from the job and energy from the workouts, both raised by the skin buff,
    /// added once a second.
    /// </summary>
    public class GameMgr : MonoBehaviour {
        public static GameMgr Inst;
        private float fTime;

        private void Awake() {
            Inst = this;
        }

        /// <summary>
        /// Works out both rates, pays the idle income since the last save as a login reward, offers
        /// the daily bonus and fills the panels.
        /// </summary>
        private void Start() {
            StartGetMoney();
            StartGetEnergy();
            if (GLOBAL.WaitTime != "") {
                long seconds = (DateTime.Now.Ticks - long.Parse(GLOBAL.WaitTime)) / TimeSpan.TicksPerSecond;
                GLOBAL.biRewardEnergy = GLOBAL.biEnergyPerSec * seconds;
                GLOBAL.biRewardMoney = GLOBAL.biMoneyPerSec * seconds;
                if (GLOBAL.biRewardEnergy > 0 || GLOBAL.biRewardMoney > 0) {
                    PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_LOGIN);
                }
            }
            if (GLOBAL.bDailyRewardShow) {
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILYBONUS);
            }
            SlideMgr.Inst.SetDisplay();
        }

        // Each whole second adds both rates, saves and refreshes the screen.
        private void Update() {
            fTime += Time.deltaTime;
            if (fTime < 1f) {
                return;
            }
            fTime -= 1f;
            GLOBAL.fMoney += GLOBAL.biMoneyPerSec;
            GLOBAL.fEnergy += GLOBAL.biEnergyPerSec;
            DataMgr.Inst.SaveMoney();
            DataMgr.Inst.SaveEnergy();
            DataMgr.Inst.SaveWaitEnergy();
            UiMgr.Inst.SetMoney();
            UiMgr.Inst.SetJewel();
            UiMgr.Inst.SetMusclePoint();
            SlideMgr.Inst.SetCurDisplay();
        }

        public void StartGetMoney() {
            GLOBAL.biMoneyPerSec = (T_BigInteger)DEFINE.iJobMoneyVar[(int)GLOBAL.MyJob] * (100 + SkinBuff()) / 100;
        }

        public void StartGetEnergy() {
            T_BigInteger sum = 0;
            for (int i = 0; i < GLOBAL.WorkoutStat.Length; i++) {
                sum += GLOBAL.WorkoutStat[i].fCurStat;
            }
            GLOBAL.biEnergyPerSec = sum * (100 + SkinBuff()) / 100;
        }

        // Percent bonus of the equipped skins.
        private int SkinBuff() {
            int buff = 0;
            for (int c = 1; c <= 3; c++) {
                if (GLOBAL.iSelectSkin[c] >= 0) {
                    buff += DEFINE.iSkinBuffVar[c, GLOBAL.iSelectSkin[c]];
                }
            }
            return buff;
        }
    }
}
