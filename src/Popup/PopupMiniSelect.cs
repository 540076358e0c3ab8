/*
 * Lets the player pick a mini game. Showing the popup reveals the buttons of unlocked jobs. A
 * button press stores its index in GLOBAL.iSelectMiniType, stops running coroutines and swaps this
 * popup for the mini game start popup, which reads that index.
 */
using UnityEngine;
using DG.Tweening;
using SmartLocalization;
using MEC;
using BO;
using BO.Global;
using BO.Manager;
using BO.Platform;
using BO.util;
using Prj.Game;
using Prj.Slide;

namespace Prj.Popup
{
	public class PopupMiniSelect : BasePopup
	{
		[SerializeField]
		public GameObject[] gBtns;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			// Buttons are only switched on, never off. bJobUnlock must hold at least gBtns.Length
			// entries, or the lookup throws.
			for (int i = 0; i < gBtns.Length; i++)
			{
				if (GLOBAL.bJobUnlock[i])
					gBtns[i].SetActive(true);
			}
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
			// Parks the popup at DEFINE.STARTPOS and deactivates it. OnHideCallBack repeats this,
			// so every hide leaves the popup in the same state.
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
			// Runs only while GLOBAL.bTouch is true, and clears it so that other gated taps are
			// ignored until something sets it again.
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		//mini Start
		public void TouchStartGame(int _iIdx){

			Debug.Log("TouchStartGame : " + _iIdx);
			GLOBAL.iSelectMiniType = _iIdx;

			StopAllCoroutines ();
			GLOBAL.bMiniStart = false;
			Timing.KillCoroutines ();

			GLOBAL.iSelectMiniType = _iIdx;
			PopupMgr.Inst.ShowPopup (DEFINE.POPUP.POPUP_MINIGAME_START);
			PopupMgr.Inst.HidePopup ();
		}
	}
}
