using UnityEngine;
using BO.Global;

namespace Prj.Slide {
    /// <summary>
    /// Panel 4: the skin cards.
    /// </summary>
    public class SkinSld : BaseSlide {
        public SldObjectSkin[] slot;

        #region SLIDE

        public override void OnShowSlide(bool callback, int iType = 0) {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            type = DEFINE.SLIDE.SLIDE_SKIN;
        }
        #endregion

        #region DATA

        /// <summary>
        /// The upgrade flag is cleared and then each card sets it again, so the badge shows only
        /// while at least one locked skin is affordable right now.
        /// </summary>
        public override void SetDisplay() {
            GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_SKIN] = false;
            for (int i = 0; i < slot.Length; i++) {
                slot[i].SetUpgrade();
            }
            gUpIcon.SetActive(GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_SKIN]);
            gUpIconSelected.SetActive(GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_SKIN]);
        }
        #endregion
    }
}
