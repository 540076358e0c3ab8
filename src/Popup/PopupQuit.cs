/*
 * Confirms leaving the app. Data is saved as soon as the popup appears, so progress is stored
 * whether the player then quits or closes the popup.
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
	public class PopupQuit : BasePopup
	{
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			// The save runs after the base show call, on every showing.
			DataMgr.Inst.SaveData ();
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

		public void TouchQuit()
		{
			Debug.Log("TouchMoreGame");
			// TouchQuit does not clear GLOBAL.bTouch. Application.Quit has no effect in the Unity
			// editor.
			if (!GLOBAL.bTouch) return;
			Application.Quit ();
		}

	}
}
