/*
 * One skin entry in the skin panel. It checks its category (iType) and index (iIdx) against the
 * global unlock arrays and the price and tier tables. From that it shows one of three buttons, or
 * none when a locked skin can't be afforded: buy (gBtn[0]), equipped (gBtn[1]) or equip (gBtn[2]).
 * Touching the entry either equips an owned skin or pays for, unlocks and equips a locked one,
 * then saves, redraws the skin panel and recomputes income, while TouchClear unequips it. Tier 4
 * skins are priced in jewels and every other tier in money, and PaySkin, AblePay and SetData all
 * branch on that same test.
 */
using BO.util;
using UnityEngine;
using UnityEngine.UI;
using Prj.Game;
using Prj.UI;
using Prj.Popup;
using BO.Global;
using BO.Manager;
using BO.Platform;

namespace Prj.Slide {
    public class SldObjectSkin : SldObject {
        /// <summary>
        /// Indexed 0 buy, 1 equipped, 2 equip; SetData turns all three on and then hides all but at
        /// most one.
        /// </summary>
        public GameObject[]	gBtn;
        /// <summary>
        /// Currency icons: SetData hides 1 and 3 for money-priced skins and 0 and 2 for tier 4
        /// jewel-priced skins.
        /// </summary>
        public GameObject[] gIcon;
        /// <summary>
        /// Skin category as the int value of DEFINE.SKIN; it is the first index into the skin
        /// tables and the index into GLOBAL.iSelectSkin.
        /// </summary>
        public int			iType;
        /// <summary>
        /// Position of this skin within its category, used for the unlock arrays and as the second
        /// index into the skin tables.
        /// </summary>
        public int			iIdx;
        public int iBuyType;
        /// <summary>
        /// Both labels receive the same formatted price.
        /// </summary>
        public Text[] tPrice;

        /// <summary>
        /// Sets the selection to this skin only so ClearSkin can see which one to remove, then
        /// resets the category to -1 (nothing equipped) and swaps the equipped button for the equip
        /// button.
        /// Then saves the skins and works out the income again without this skin's buff.
        /// </summary>
        public void TouchClear() {
            // The category is published in GLOBAL.iSkinType before the CharacterMgr call, the same
            // order every SetSkin call in TouchUpgrade uses.
            GLOBAL.iSkinType = (DEFINE.SKIN)iType;
            GLOBAL.iSelectSkin[iType] = iIdx;
            CharacterMgr.Inst.ClearSkin();
            GLOBAL.iSelectSkin[iType] = -1;
            gBtn[1].SetActive(false);
            gBtn[2].SetActive(true);
            DataMgr.Inst.SaveSkins();
            GameMgr.Inst.StartGetMoney();
            GameMgr.Inst.StartGetEnergy();
        }

        /// <summary>
        /// Equips an owned skin, or buys, unlocks and equips a locked one in a single touch, and
        /// the three categories repeat the same steps against their own unlock array. Example: a
        /// locked cloth skin of tier 2 priced 500, with fMoney 800, ends with fMoney 300,
        /// bClothSkinUnlock[iIdx] true and iSelectSkin[CLOTH] equal to iIdx. A category outside the
        /// three skips to the refresh at the end.
        /// </summary>
        public override void TouchUpgrade() {
            if (iType == (int)DEFINE.SKIN.CLOTH) {
                // Owned skin: only the selection changes; no currency, achievement or rating state
                // is touched.
                if (GLOBAL.bClothSkinUnlock[iIdx]) {
                    SoundMgr.Inst.PlaySFX(SOUND.CHANGE_SKIN);
                    GLOBAL.iSkinType = (DEFINE.SKIN)iType;
                    GLOBAL.iSelectSkin[iType] = iIdx;
                    // SetSkin runs after the selection is written so the character picks up the
                    // new index; it is called once more after saving.
                    CharacterMgr.Inst.SetSkin();
                    UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                   
                    DataMgr.Inst.SaveSkins();
                    Prj.Game.CharacterMgr.Inst.SetSkin();
                    SetData();
                }
                else {
                    SoundMgr.Inst.PlaySFX(SOUND.GET_SKIN);
                    // The price is taken before the unlock flag is set, and this path does no
                    // balance check of its own; a locked entry only shows its buy button when
                    // AblePay passed in SetData.
                    PaySkin();
                    GLOBAL.iSkinType = (DEFINE.SKIN)iType;
                    GLOBAL.iSelectSkin[iType] = iIdx;
                    // The flag must be set before SetData below, or the entry would still be drawn
                    // as locked.
                    GLOBAL.bClothSkinUnlock[iIdx] = true;
                    CharacterMgr.Inst.SetSkin();
                    UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    Analytics.Inst.onVehiclesLevelUp(iIdx);
                    // Achievement counter 8 goes up once per purchase and is saved by its index
                    // straight away.
                    GLOBAL.AchiveData[8]++;
                    DataMgr.Inst.SaveAchive(8);
                        DataMgr.Inst.SaveSkins();
                        SetData();
                    // bRating2 is saved, so the rating popup opens on the first purchase only,
                    // across sessions as well.
                    if (!GLOBAL.bRating2)
                    {
                        GLOBAL.bRating2 = true;
                        DataMgr.Inst.SaveRating();
                        Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_RATING);
                    }
                }
            }
            else if (iType == (int)DEFINE.SKIN.FACE) {
                // Same steps as the cloth branch, against the face unlock array.
                if (GLOBAL.bFaceSkinUnlock[iIdx]) {
                    SoundMgr.Inst.PlaySFX(SOUND.CHANGE_SKIN);
                    GLOBAL.iSkinType = (DEFINE.SKIN)iType;
                    GLOBAL.iSelectSkin[iType] = iIdx;
                    CharacterMgr.Inst.SetSkin();
                    UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                        DataMgr.Inst.SaveSkins();
                        Prj.Game.CharacterMgr.Inst.SetSkin();
                    SetData();
                } else {
                    SoundMgr.Inst.PlaySFX(SOUND.GET_SKIN);
                    PaySkin();
                    GLOBAL.iSkinType = (DEFINE.SKIN)iType;
                    GLOBAL.iSelectSkin[iType] = iIdx;
                    GLOBAL.bFaceSkinUnlock[iIdx] = true;
                    CharacterMgr.Inst.SetSkin();
                    UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    Analytics.Inst.onVehiclesLevelUp(iIdx);
                    GLOBAL.AchiveData[8]++;
                    DataMgr.Inst.SaveAchive(8);
                        DataMgr.Inst.SaveSkins();
                        SetData();
                    if (!GLOBAL.bRating2)
                    {
                        GLOBAL.bRating2 = true;
                        DataMgr.Inst.SaveRating();
                        Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_RATING);
                    }
                }
            }
            else if(iType == (int)DEFINE.SKIN.HAIR) {
                // Same steps as the cloth branch, against the hair unlock array.
                if (GLOBAL.bHairSkinUnlock[iIdx]) {
                    SoundMgr.Inst.PlaySFX(SOUND.CHANGE_SKIN);
                    GLOBAL.iSkinType = (DEFINE.SKIN)iType;
                    GLOBAL.iSelectSkin[iType] = iIdx;
                    CharacterMgr.Inst.SetSkin();
                    UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                        DataMgr.Inst.SaveSkins();
                        Prj.Game.CharacterMgr.Inst.SetSkin();
                    SetData();
                } else {
                    SoundMgr.Inst.PlaySFX(SOUND.GET_SKIN);
                    PaySkin();
                    GLOBAL.iSkinType = (DEFINE.SKIN)iType;
                    GLOBAL.iSelectSkin[iType] = iIdx;
                    GLOBAL.bHairSkinUnlock[iIdx] = true;
                    CharacterMgr.Inst.SetSkin();
                    UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    Analytics.Inst.onVehiclesLevelUp(iIdx);
                    GLOBAL.AchiveData[8]++;
                    DataMgr.Inst.SaveAchive(8);
                        DataMgr.Inst.SaveSkins();
                        SetData();
                    if (!GLOBAL.bRating2)
                    {
                        GLOBAL.bRating2 = true;
                        DataMgr.Inst.SaveRating();
                        Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_RATING);
                    }
                }
            }
            // The skin panel is refreshed so its upgrade badge reflects the new money and gem totals
            // after a purchase.
            SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_SKIN].SetDisplay();
            GameMgr.Inst.StartGetMoney();		// 초당 획득 금액 계산
            GameMgr.Inst.StartGetEnergy();		// 초당 획득 에너지량 계산
            // Redraws this entry once more, after the panel-wide refresh above.
            SetUpgrade();
        }

        /// <summary>
        /// Takes the price in the tier's currency: tier 4 from GLOBAL.iJewel, any other tier from
        /// GLOBAL.fMoney. Example: price 500 at tier 2 with fMoney 800 leaves fMoney 300.
        /// </summary>
        private void PaySkin() {
            if (DEFINE.iSkinTier[iType, iIdx] != 4) {
                GLOBAL.fMoney -= DEFINE.iSkinVal[iType, iIdx];
            } else {
                GLOBAL.iJewel -= DEFINE.iSkinVal[iType, iIdx];
            }
        }

        /// <summary>
        /// Returns false only when the balance in the tier's currency is below the price, so an
        /// exact balance is enough: fMoney 500 against a price of 500 returns true.
        /// </summary>
        private bool AblePay() {
            if (DEFINE.iSkinTier[iType, iIdx] != 4) {
                if (GLOBAL.fMoney < DEFINE.iSkinVal[iType, iIdx]) { 
                    return false;
                }
            } else {
                if (GLOBAL.iJewel < DEFINE.iSkinVal[iType, iIdx]) { 
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skins have no levels, so the panel's upgrade refresh only redraws the entry.
        /// </summary>
        public override void SetUpgrade() {
            SetData();
        }

        #region SET DATA

        /// <summary>
        /// All three buttons start on and are then narrowed, so the result depends only on
        /// ownership, selection and affordability. Owned and selected keeps gBtn[1], owned but not
        /// selected keeps gBtn[2], locked and affordable keeps gBtn[0], and locked and unaffordable
        /// shows none.
        /// </summary>
        public override void SetData() {
            gBtn[0].SetActive(true);
            gBtn[1].SetActive(true);
            gBtn[2].SetActive(true);
            // The icon pair that doesn't match the currency is hidden; nothing in this method
            // turns icons back on.
            if (DEFINE.iSkinTier[iType, iIdx] != 4) {
                gIcon[1].SetActive(false);
                gIcon[3].SetActive(false);
            } else {
                gIcon[0].SetActive(false);
                gIcon[2].SetActive(false);
            }
            if (iType == (int)DEFINE.SKIN.CLOTH) {
                // The buff table value is shown as a percent: a value of 10 reads "+ 10 %".
                tEnergy.text = "+ " + DEFINE.iSkinBuffVar[iType, iIdx].ToString() + " %";
                tPrice[0].text = Utils.formatNumber2(DEFINE.iSkinVal[iType, iIdx]);
                tPrice[1].text = Utils.formatNumber2(DEFINE.iSkinVal[iType, iIdx]);
                if (GLOBAL.bClothSkinUnlock[iIdx]) {
                    // The comparison is against this category's selection; after TouchClear it
                    // holds -1, which matches no entry.
                    if (GLOBAL.iSelectSkin[iType] == iIdx) {
                        gBtn[0].SetActive(false);
                        gBtn[2].SetActive(false);
                    } else {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                    }
                } else {
                   
                    // An affordable locked skin raises the shared upgrade flag for panel 4, which
                    // drives that panel's badge; SkinSld.SetDisplay clears it first.
                    if (AblePay()) {
                        GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_SKIN] = true;
                        gBtn[1].SetActive(false);
                        gBtn[2].SetActive(false);
                    } else {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                        gBtn[2].SetActive(false);
                    }
                    
                }
            } else if (iType == (int)DEFINE.SKIN.FACE) {
                // Same layout as the cloth branch, against the face unlock array.
                tEnergy.text = "+ " + DEFINE.iSkinBuffVar[iType, iIdx].ToString() + " %";
                tPrice[0].text = Utils.formatNumber2(DEFINE.iSkinVal[iType, iIdx]);
                tPrice[1].text = Utils.formatNumber2(DEFINE.iSkinVal[iType, iIdx]);
                if (GLOBAL.bFaceSkinUnlock[iIdx]) {
                    if (GLOBAL.iSelectSkin[iType] == iIdx) {
                        gBtn[0].SetActive(false);
                        gBtn[2].SetActive(false);
                    } else {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                    }
                } else {
                    
                    if (AblePay()) {
                        GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_SKIN] = true;
                        gBtn[1].SetActive(false);
                        gBtn[2].SetActive(false);
                    } else {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                        gBtn[2].SetActive(false);
                    }
                    
                }
            } else if(iType == (int)DEFINE.SKIN.HAIR) {
                // Same layout as the cloth branch, against the hair unlock array.
                tEnergy.text = "+ " + DEFINE.iSkinBuffVar[iType, iIdx].ToString() + " %";
                tPrice[0].text = Utils.formatNumber2(DEFINE.iSkinVal[iType, iIdx]);
                tPrice[1].text = Utils.formatNumber2(DEFINE.iSkinVal[iType, iIdx]);
                if (GLOBAL.bHairSkinUnlock[iIdx]) {
                    if (GLOBAL.iSelectSkin[iType] == iIdx) {
                        gBtn[0].SetActive(false);
                        gBtn[2].SetActive(false);
                    } else {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                    }
                } else {
                   
                    if (AblePay()) {
                        GLOBAL.bUpgrade[(int)DEFINE.SLIDE.SLIDE_SKIN] = true;
                        gBtn[1].SetActive(false);
                        gBtn[2].SetActive(false);
                    } else {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                        gBtn[2].SetActive(false);
                    }
                    
                }
            }
        }

        #endregion
    }
}
