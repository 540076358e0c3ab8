/*
 * Keeps the top bar's three counters in step with GLOBAL and slides the bar with the panels; other
 * code reaches it through Inst, which Awake sets, and calls the Set methods after changing the
 * values.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BO.Global;
using BO.util;

namespace Prj.UI {
    /// <summary>
    /// The top bar: money, gems and muscle energy.
    /// </summary>
    public class UiMgr : MonoBehaviour {
        public static UiMgr Inst;
        public Text tMoney;
        public Text tJewel;
        public Text tEnergy;

        private void Awake() {
            Inst = this;
        }

        private void Start() {
            SetMoney();
            SetJewel();
            SetMusclePoint();
        }

        public void MoveUp() {
            // Tweens y only, to MOVE_UP_Y over SLIDE_IN_TIME; MoveDown returns it to 0.
            transform.DOLocalMoveY(DEFINE.MOVE_UP_Y, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDown() {
            transform.DOLocalMoveY(0f, DEFINE.SLIDE_IN_TIME);
        }

        public void SetMoney() {
            tMoney.text = Utils.formatNumberBI(GLOBAL.fMoney);
        }

        public void SetJewel() {
            tJewel.text = Utils.formatNumber2(GLOBAL.iJewel);
        }

        public void SetMusclePoint() {
            tEnergy.text = Utils.formatNumberBI(GLOBAL.fEnergy);
        }
    }
}
