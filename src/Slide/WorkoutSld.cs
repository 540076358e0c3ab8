/*
 * The workout slide: on show or reload it refreshes every workout row and turns its tab's upgrade
 * badge on when any row can be afforded.
 */
using UnityEngine;
using UnityEngine.UI;
using BO.Global;

namespace Prj.Slide {
    public class WorkoutSld : BaseSlide {
        public SldObjectWorkout[] slot;
        public ScrollRect			sr;

        #region SLIDE

        /// <summary>
        /// A scrollbar value of 1 puts a vertical ScrollRect at the top, and ForceUpdateCanvases
        /// applies the layout now rather than at the end of the frame.
        /// </summary>
        public override void OnShowSlide(bool callback, int iType = 0) {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            type = DEFINE.SLIDE.SLIDE_WORKOUT;
            sr.verticalScrollbar.value = 1f;
            Canvas.ForceUpdateCanvases();
        }

        public override void EndShowSlide() {
            base.EndShowSlide();
        }

        public override void OnHideSlide(bool callback) {
            base.OnHideSlide(callback);
        }

        public override void OnHideSlideNow(bool callback) {
            base.OnHideSlideNow(callback);
        }
        #endregion

        #region DATA

        public override void OnReload() {
            base.OnReload();
            SetDisplay();
        }

        public override void SetDisplay() {
            Debug.Log("WorkoutSld SetDisplay 0");
            // The flag is cleared first because rows only ever set it to true, in
            // SldObjectWorkout.SetUpgrade; after the loop it stays true if any row is affordable.
            GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_WORKOUT] = false;
            for (int i = 0; i < slot.Length; i++) {
                slot[i].SetUpgrade();
            }
            if (GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_WORKOUT]) {
                Debug.Log("WorkoutSld bUpgrade 0");
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
                // When no prompt is showing and step 5 isn't done, an affordable row brings up the
                // tutorial prompt.
                if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[5] && !GLOBAL.bTuto) {
                    Prj.Tuto.TutoMgr.Inst.SetTuto();
                }
            } else {
                Debug.Log("WorkoutSld bUpgrade 1");
                gUpIcon.SetActive(false);
                gUpIconSelected.SetActive(false);
            }
        }
        #endregion

        public void TouchLevelUp() {
            Debug.Log("TouchLevelUp");
            SetDisplay();
        }
    }
}
