/*
 * Runs the tutorial as stages (tutoIdx1) with sub-steps (tutoIdx2), next to a flat step counter
 * tutoIdx that indexes bTutoProcess and is checked by the slide buttons. SetTuto shows the prefab
 * for the current stage and sub-step and sets bTuto. NextTuto marks the step done, advances the
 * counters, removes the prefab and saves. Stage 0 steps advance by themselves after two seconds.
 */
using BO.Global;
using BO.Manager;
using MEC;
using Prj.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prj.Tuto {
    public class TutoMgr : MonoBehaviour {
        public static TutoMgr Inst;
        private GameObject gTuto;

        private void Awake() {
            Inst = this;
            if (GLOBAL.bTutoCompleted) {
                // Destroy(this) removes only this component once the tutorial is complete; its
                // GameObject stays.
                Destroy(this);
                return;
            }
        }

        public void SetTuto() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            GLOBAL.bTuto = true;
            if (gTuto != null) {
                Destroy(gTuto);
                gTuto = null;
            }
            // Any earlier prompt was destroyed above, so gTuto holds at most one prompt at a time.
            gTuto = BO.util.Utils.LoadPrefabTuto(gameObject, GLOBAL.tutoIdx1, GLOBAL.tutoIdx2);
            if (GLOBAL.tutoIdx1 == 0) {
                Timing.RunCoroutine(AutoNext());
            }
        }

        private IEnumerator<float> AutoNext() {
            yield return Timing.WaitForSeconds(2f);
            // The sub-step is checked before NextTuto changes it. From sub-step 0 the next prompt
            // is shown at once and schedules its own AutoNext; from any other sub-step the
            // tutorial just advances. Example: at stage 0, sub-step 0, if the stage has a sub-step
            // 1 it is shown after 2 seconds, and 2 seconds later NextTuto runs alone.
            if (GLOBAL.tutoIdx2 == 0) {
                NextTuto();
                SetTuto();
            } else {
                NextTuto();
            }
        }

        public void NextTuto() {
            Debug.Log("GLOBAL.tutoIdx : " + GLOBAL.tutoIdx + " / GLOBAL.tutoIdx2 : " + GLOBAL.tutoIdx2);
            BO.Platform.Analytics.Inst.onTutoCompleted(GLOBAL.tutoIdx);
            // The flat step is marked done before it advances.
            GLOBAL.bTutoProcess[GLOBAL.tutoIdx] = true;
            GLOBAL.tutoIdx++;
            GLOBAL.tutoIdx2++;
            // TUTO_MAX_SUB holds the last valid sub-step, since only going above it moves on.
            // Example: with a limit of 2, sub-step 2 becomes 3, which exceeds it, so the stage
            // goes up and the sub-step resets to 0. Once the stage exceeds TUTO_MAX, the tutorial
            // is complete.
            if (DEFINE.TUTO_MAX_SUB[GLOBAL.tutoIdx1] < GLOBAL.tutoIdx2) {
                GLOBAL.tutoIdx1++;
                GLOBAL.tutoIdx2 = 0;
                if (DEFINE.TUTO_MAX < GLOBAL.tutoIdx1) {
                    GLOBAL.bTutoCompleted = true;
                }
            }
            GLOBAL.bTuto = false;
            if (gTuto != null) {
                Destroy(gTuto);
                gTuto = null;
            }
            DataMgr.Inst.SaveTuto();
        }
    }
}
