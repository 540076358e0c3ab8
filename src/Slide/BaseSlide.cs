using UnityEngine;
using BO.Global;

namespace Prj.Slide {
    /// <summary>
    /// Base of every panel of SlideMgr; the muscle, job, home and shop panels use it as it is.
    /// </summary>
    public class BaseSlide : MonoBehaviour {
        public DEFINE.SLIDE type;
        public GameObject gUpIcon;
        public GameObject gUpIconSelected;

        public virtual void OnShowSlide(bool callback, int iType = 0) {
            GLOBAL.bSlideShow = true;
        }

        public virtual void EndShowSlide() {
        }

        public virtual void OnHideSlide(bool callback) {
        }

        public virtual void OnHideSlideNow(bool callback) {
        }

        public virtual void OnReload() {
        }

        public virtual void SetDisplay() {
        }
    }
}
