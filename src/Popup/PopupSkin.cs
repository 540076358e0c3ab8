/*
 * A popup with no content of its own: setup and hiding both move it to DEFINE.STARTPOS and
 * deactivate it, and its close handler plays the button sound and asks PopupMgr to hide the open
 * popup.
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
	/// <summary>
	/// Shown after a training focus is chosen. Close just hides it.
	/// </summary>
	public class PopupSkin : BasePopup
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
			// Returns at once while GLOBAL.bTouch is false, and clears the flag before hiding, so
			// taps that arrive before it is set again are ignored.
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}
	}
}
