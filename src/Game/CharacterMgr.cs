using UnityEngine;
using DG.Tweening;
using BO.Global;

namespace Prj.Game {
    /// <summary>
    /// The character and its skin objects: four for each of cloth, face and hair.
    /// </summary>
    public class CharacterMgr : MonoBehaviour {
        public static CharacterMgr Inst;
        public GameObject[] gCloth;
        public GameObject[] gFace;
        public GameObject[] gHair;

        private void Awake() {
            Inst = this;
        }

        // Applies the saved skin of every category; a category with none (-1) is all hidden.
        private void Start() {
            for (int c = 1; c <= 3; c++) {
                GLOBAL.iSkinType = (DEFINE.SKIN)c;
                SetSkin();
            }
        }

        // The skin objects of the category GLOBAL.iSkinType.
        private GameObject[] Skins() {
            return GLOBAL.iSkinType == DEFINE.SKIN.CLOTH ? gCloth : GLOBAL.iSkinType == DEFINE.SKIN.FACE ? gFace : gHair;
        }

        /// <summary>
        /// Shows the selected skin of the current category and hides the others.
        /// </summary>
        public void SetSkin() {
            GameObject[] g = Skins();
            for (int i = 0; i < g.Length; i++) {
                g[i].SetActive(i == GLOBAL.iSelectSkin[(int)GLOBAL.iSkinType]);
            }
        }

        /// <summary>
        /// Hides the selected skin of the current category.
        /// </summary>
        public void ClearSkin() {
            Skins()[GLOBAL.iSelectSkin[(int)GLOBAL.iSkinType]].SetActive(false);
        }

        public void MoveUp() {
            transform.DOLocalMoveY(DEFINE.MOVE_UP_Y, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDown() {
            transform.DOLocalMoveY(0f, DEFINE.SLIDE_IN_TIME);
        }
    }
}
