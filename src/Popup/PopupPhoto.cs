/*
 * A popup with close, reset and photo buttons. Close and photo both play the button sound and hide
 * the popup; reset only plays the sound.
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
	public class PopupPhoto : BasePopup
	{
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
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

		public void TouchReset()
		{
			Debug.Log("TouchReset");
			// TouchReset checks GLOBAL.bTouch but does not clear it, so it can be tapped
			// repeatedly without blocking the other handlers.
			if (!GLOBAL.bTouch) return;
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
		}

		public void TouchPhoto()
		{
			Debug.Log("TouchPhoto");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			// TouchPhoto does nothing beyond what TouchClose does; both end the same way.
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}
	}
}
