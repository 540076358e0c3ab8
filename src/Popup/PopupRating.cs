/*
 * Asks for a star rating. Opening the popup marks the rating as done and saves it. Star taps light
 * that many of five star objects. Confirming with more than three stars sets bRating2, saves again
 * and opens the store rating URL.
 */
using UnityEngine;
using DG.Tweening;
using SmartLocalization;
using BO;
using BO.Global;
using BO.Manager;
using BO.Platform;
using BO.util;
namespace Prj.Popup
{
	public class PopupRating : BasePopup
	{
		public GameObject[] gStar;
		/// <summary>
		/// Reset to 5 on each showing, so confirming without tapping a star takes the store branch.
		/// </summary>
		int iStarCnt = 0;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			iStarCnt = 5;
			GLOBAL.bRating = true;
			DataMgr.Inst.SaveRating ();
		}
		public override void OnHidePopup(bool callback)
		{
			base.OnHidePopup(callback);
		}
		public override void OnHidePopupNow(bool callback)
		{
			base.OnHidePopupNow(callback);
		}
		public override void OnUpdatePopup()
		{
			base.OnUpdatePopup();
		}
		public override void OnSetPopupData()
		{
			base.OnSetPopupData();
			// 이벤트 처리
			ShowDelegate = OnShowCallBack;
			HideDelegate = OnHideCallBack;
			m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public override void OnSetPopupButton()
		{
			base.OnSetPopupButton();
		}

		void OnShowCallBack()
		{  
		}
		void OnHideCallBack()
		{
			m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public void TouchClose()
		{
			Debug.Log("TouchClose");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		public void TouchStar(int _iIdx)
		{
			Debug.Log("TouchRating");
			if (!GLOBAL.bTouch) return;
			iStarCnt = _iIdx;
			// gStar needs five entries. For example, _iIdx 3 turns on stars 0 to 2 and turns off
			// stars 3 and 4.
			for (int i = 0; i < 5; i++) {
				if (i < iStarCnt)
					gStar [i].SetActive (true);
				else
					gStar [i].SetActive (false);
			}
		}

		public void TouchRating()
		{
			Debug.Log("TouchRating");
			if (!GLOBAL.bTouch) return;
			// Only 4 or 5 stars lead to the store; a lower count just closes the popup.
			if (iStarCnt > 3) {
				GLOBAL.bRating2 = true;
				DataMgr.Inst.SaveRating ();
				Analytics.Inst.onAppRatingAccessed ();
				Application.OpenURL(URLs.RATE_AND);
			}
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}
	}
}
