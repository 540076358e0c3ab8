/*
 * Drives the bottom panel that holds the game's slides, showing one at a time by DEFINE.SLIDE
 * index. It tweens the panel and camera in and out with DOTween and keeps the tab highlight in
 * step. gSlideList (GameObjects) and SlideList (BaseSlide scripts) are parallel arrays indexed by
 * the same enum value as curIdx, which is NONE while no slide is up. GLOBAL.bSlideShow decides
 * whether ShowSlide swaps panels or opens from closed, and HideSlideEnd clears it once the closing
 * tween ends. The Touch methods are button handlers that ignore input while a popup is shown and
 * advance matching tutorial steps.
 */
using UnityEngine;
using DG.Tweening;
using BO.Global;
using BO.Manager;

namespace Prj.Slide {
    public class SlideMgr : MonoBehaviour {
        /// <summary>
        /// Set in Awake; other classes reach the manager through it.
        /// </summary>
        public static SlideMgr	Inst;
        public GameObject[]		gSlideList;
        public BaseSlide[]		SlideList;
        public GameObject[]     gSelected;
        public GameObject[]     gNoneSelected;
        /// <summary>
        /// NONE while closed; the code here uses it directly as an index into gSlideList and
        /// SlideList.
        /// </summary>
        public DEFINE.SLIDE		curIdx;
        public RectTransform    rect;
        public GameObject       gCloseBtn;
        public GameObject[]		gUpAni;
        public GameObject[]		gUpAniSelected;
        private float			fMoveX;
        private int				iMoveCnt;
        public Camera           camera;

        private void Awake() {
            Init();
        }

        private void Init() {
            Inst = this;
            curIdx = DEFINE.SLIDE.NONE;
            Debug.Log("SlideMgr Init");
        }

        #region SHOW SLIDE

        /// <summary>
        /// With a slide already up, touching the same tab does nothing, and touching another swaps
        /// panels in place with type 1 and no slide-in tween. When closed, the character,
        /// background and UI move up and the panel slides in with type 0. This method reads
        /// bSlideShow but doesn't set it.
        /// </summary>
        public void ShowSlide(DEFINE.SLIDE slideIdx, bool callback=false) {
            if (GLOBAL.bSlideShow) {
                if (curIdx == slideIdx) {
                    return;
                } else {
                    SoundMgr.Inst.PlaySFX(SOUND.SLIDE_CHANGE);
                    // The old panel is hidden before curIdx changes, because the index picks which
                    // panel to hide.
                    gSlideList[(int)curIdx].SetActive(false);
                    curIdx = slideIdx;
                    gSlideList[(int)curIdx].SetActive(true);
                    SlideList[(int)curIdx].OnShowSlide(false, 1);
                    ShowUpAni(1);
                    ShowSideObj(1);
                    SetAni();
                }
            } else {
                SoundMgr.Inst.PlaySFX(SOUND.SLIDE_IN);
                Prj.Game.CharacterMgr.Inst.MoveUp();
                Prj.UI.BgMgr.Inst.MoveUpBg();
                Prj.UI.UiMgr.Inst.MoveUp();
                curIdx = slideIdx;
                gSlideList[(int)curIdx].SetActive(true);
                SlideList[(int)curIdx].OnShowSlide(false, 0);
                ShowUpAni(0);
                ShowSideObj(0);
                SetAni();
            }
        }

        private void ShowUpAni(int iType) {
        }

        /// <summary>
        /// Type 0 puts the panel at its start position, tweens it up to the end y and moves the
        /// camera to (0, -3, -200) over the same time. Any other type snaps the panel to the end
        /// position, which is the path used when switching slides.
        /// </summary>
        private void ShowSideObj(int iType) {
            if (iType == 0) {
                rect.localPosition = DEFINE.SLIDE_STARTPOS;
                rect.DOLocalMoveY(DEFINE.SLIDE_ANI_ENDPOS.y, DEFINE.SLIDE_IN_TIME);
                camera.transform.DOLocalMove(new Vector3(0, -3f, -200f), DEFINE.SLIDE_IN_TIME);
                gCloseBtn.SetActive(true);
            } else {
                rect.localPosition = DEFINE.SLIDE_ANI_ENDPOS;
            }
        }
        #endregion

        #region HIDE SLIDE

        /// <summary>
        /// Resets every tab to its unselected look, starts the closing tweens and hides the close
        /// button at once. HideSlideEnd only runs when the panel tween completes, so until then
        /// bSlideShow and curIdx keep the old slide, and a ShowSlide call in that window takes the
        /// swap path.
        /// </summary>
        public void HideSlide(bool callback=false) {
            for (int i = 0; i < gSelected.Length; i++) {
                gSelected[i].SetActive(false);
                gNoneSelected[i].SetActive(true);
            }
            SoundMgr.Inst.PlaySFX(SOUND.SLIDE_OUT);
            Prj.Game.CharacterMgr.Inst.MoveDown();
            Prj.UI.BgMgr.Inst.MoveDownBg();
            Prj.UI.UiMgr.Inst.MoveDown();
            rect.DOLocalMoveY(DEFINE.SLIDE_STARTPOS.y, DEFINE.SLIDE_IN_TIME).OnComplete(HideSlideEnd);
            // Undoes the (0, -3, -200) camera move made when the panel opened.
            camera.transform.DOLocalMove(new Vector3(0, 0f, -100), DEFINE.SLIDE_IN_TIME);
            gCloseBtn.SetActive(false);
            HideUpAni();
            HideSideObj();
        }

        private void HideUpAni() {
        }

        /// <summary>
        /// Turns off every upgrade animation marker; gUpAni must be at least as long as
        /// gUpAniSelected.
        /// </summary>
        private void SetHideAni() {
            for (int i = 0; i < gUpAniSelected.Length; i++) {
                gUpAniSelected[i].SetActive(false);
                gUpAni[i].SetActive(false);
            }
        }

        private void HideSideObj() {
        }

        /// <summary>
        /// The slide is told it is hiding, and its panel is hidden, while curIdx still names it;
        /// only then is the index reset to NONE.
        /// </summary>
        private void HideSlideEnd() {
            GLOBAL.bSlideShow = false;
            SlideList[(int)curIdx].OnHideSlide(false);
            gSlideList[(int)curIdx].SetActive(false);
            curIdx = DEFINE.SLIDE.NONE;
        }
        #endregion

        /// <summary>
        /// Highlights the tab whose position equals curIdx and dims the rest; gNoneSelected must be
        /// at least as long as gSelected. Nothing changes while closed.
        /// </summary>
        public void SetAni() {
            if (GLOBAL.bSlideShow) {
                for (int i = 0; i < gSelected.Length; i++) {
                    if ((int)curIdx == i) {
                        gSelected[i].SetActive(true);
                        gNoneSelected[i].SetActive(false);
                    } else {
                        gSelected[i].SetActive(false);
                        gNoneSelected[i].SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes every slide, while SetCurDisplay refreshes only the shown one, and only while
        /// a slide is up.
        /// </summary>
        public void SetDisplay() {
            for (int i = 0; i < SlideList.Length; i++) {
                SlideList[i].SetDisplay();
            }
        }

        public void SetCurDisplay() {
            if (GLOBAL.bSlideShow) {
                SlideList[(int)curIdx].SetDisplay();
            }
        }

        #region TOUCH BTN

        public void TouchClose() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            HideSlide();
            Debug.Log("TouchClose");
        }

        /// <summary>
        /// The tutorial advances only when its flat index sits on this tab's step (2 here) and that
        /// step isn't marked done. NextTuto moves the index on, and SetTuto then loads the next
        /// prompt.
        /// </summary>
        public void TouchMuscle() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            Debug.Log("TouchMuscle");
            ShowSlide(DEFINE.SLIDE.SLIDE_MUSCLE);
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[2] && GLOBAL.bTuto) {
                if (GLOBAL.tutoIdx == 2) {
                    Prj.Tuto.TutoMgr.Inst.NextTuto();
                    Prj.Tuto.TutoMgr.Inst.SetTuto();
                }
            }
        }

        public void TouchWorkout() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            Debug.Log("TouchWorkout");
            ShowSlide(DEFINE.SLIDE.SLIDE_WORKOUT);
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[5] && GLOBAL.bTuto) {
                if (GLOBAL.tutoIdx == 5) {
                    Prj.Tuto.TutoMgr.Inst.NextTuto();
                    Prj.Tuto.TutoMgr.Inst.SetTuto();
                }
            }
        }

        public void TouchJob() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            Debug.Log("TouchJob");
            ShowSlide(DEFINE.SLIDE.SLIDE_JOB);
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[7] && GLOBAL.bTuto) {
                if (GLOBAL.tutoIdx == 7) {
                    Prj.Tuto.TutoMgr.Inst.NextTuto();
                    Prj.Tuto.TutoMgr.Inst.SetTuto();
                }
            }
        }

        public void TouchHome() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            Debug.Log("TouchHome");
            ShowSlide(DEFINE.SLIDE.SLIDE_HOME);
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[10] && GLOBAL.bTuto) {
                if (GLOBAL.tutoIdx == 10) {
                    Prj.Tuto.TutoMgr.Inst.NextTuto();
                    Prj.Tuto.TutoMgr.Inst.SetTuto();
                }
            }
        }

        /// <summary>
        /// The skin tab has no tutorial step.
        /// </summary>
        public void TouchSkin() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            Debug.Log("TouchSkin");
            ShowSlide(DEFINE.SLIDE.SLIDE_SKIN);
        }

        public void TouchShop() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            Debug.Log("TouchShop");
            ShowSlide(DEFINE.SLIDE.SLIDE_SHOP);
            // The shop step advances without SetTuto, so no new prompt is loaded from here.
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[12] && GLOBAL.bTuto) {
                if (GLOBAL.tutoIdx == 12) {
                    Prj.Tuto.TutoMgr.Inst.NextTuto();
                }
            }
        }
        #endregion
    }
}
