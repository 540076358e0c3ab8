using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide {
    /// <summary>
    /// Base of one row or card in a panel.
    /// </summary>
    public class SldObject : MonoBehaviour {
        public Text tLv;
        public Text tEnergy;
        public Text[] tBtnUp;
        public Text[] tBtnEnergy;
        public GameObject gBtnAble;

        public virtual void TouchUpgrade() {
        }

        public virtual void SetUpgrade() {
        }

        public virtual void SetData() {
        }
    }
}
