using UnityEngine;
using DG.Tweening;
using BO.Global;

namespace Prj.UI {
    /// <summary>
    /// The background, moved up with the character while a panel is open.
    /// </summary>
    public class BgMgr : MonoBehaviour {
        public static BgMgr Inst;

        private void Awake() {
            Inst = this;
        }

        public void MoveUpBg() {
            transform.DOLocalMoveY(DEFINE.MOVE_UP_Y, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDownBg() {
            transform.DOLocalMoveY(0f, DEFINE.SLIDE_IN_TIME);
        }
    }
}
