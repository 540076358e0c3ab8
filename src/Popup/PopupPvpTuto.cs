/*
 * A two-page tutorial. Each page is a gScene object paired with a gBtn button, and showing the
 * popup always resets it to the first page. Next and Prev swap which scene and which button are
 * active.
 */
using UnityEngine;
using DG.Tweening;
using SmartLocalization;
using BO;
using BO.Global;
using BO.Manager;
using BO.Platform;
using BO.util;
using Prj.Game;
using Prj.Slide;

namespace Prj.Popup
{
	public class PopupPvpTuto : BasePopup
	{
		/// <summary>
		/// Both arrays need at least two entries. gBtn[1] is visible on the first page and gBtn[0]
		/// on the second.
		/// </summary>
		public GameObject[] gScene, gBtn;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			gScene[0].SetActive (true);
			gScene[1].SetActive (false);
			gBtn[1].SetActive (true);
			gBtn[0].SetActive (false);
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

		public void TouchNext()
		{
			Debug.Log("TouchReset");
			// Paging checks GLOBAL.bTouch but does not clear it, so the player can flip back and
			// forth freely; only TouchClose consumes the touch.
			if (!GLOBAL.bTouch) return;

			gBtn[0].SetActive (true);
			gBtn[1].SetActive (false);
			gScene[1].SetActive (true);
			gScene[0].SetActive (false);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
		}

		public void TouchPrev()
		{
			Debug.Log("TouchReset");
			if (!GLOBAL.bTouch) return;
			gBtn[1].SetActive (true);
			gBtn[0].SetActive (false);
			gScene[0].SetActive (true);
			gScene[1].SetActive (false);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
		}
	}
}
