/*
 * Lets the player choose which four body parts to train. The upper, lower, balance and random
 * buttons each pass a preset category and a four-entry MUSCLE_UP array to LevelMgr.SetMuscleType,
 * then open the skin popup. The custom button opens the muscle selection popup instead. Every
 * handler is gated by GLOBAL.bTouch and opens the next popup before hiding this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
	public class PopupMuscleType : BasePopup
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
		public void TouchUp()
		{
			Debug.Log("TouchUp");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			// This is the upper-body set; ABS appears in both the upper and the lower sets.
			DEFINE.MUSCLE_UP[] _m = new DEFINE.MUSCLE_UP[] {DEFINE.MUSCLE_UP.UPPER, DEFINE.MUSCLE_UP.ARM_L, DEFINE.MUSCLE_UP.ARM_R,DEFINE.MUSCLE_UP.ABS};
			LevelMgr.Inst.SetMuscleType (DEFINE.MUSCLE_UPGRADE_TYPE.UPPER, _m);
			PopupMgr.Inst.ShowPopup (DEFINE.POPUP.POPUP_SKIN);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		public void TouchDown()
		{
			Debug.Log("TouchDown");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			DEFINE.MUSCLE_UP[] _m = new DEFINE.MUSCLE_UP[] {DEFINE.MUSCLE_UP.HIP, DEFINE.MUSCLE_UP.LEG_L, DEFINE.MUSCLE_UP.LEG_R,DEFINE.MUSCLE_UP.ABS};
			LevelMgr.Inst.SetMuscleType (DEFINE.MUSCLE_UPGRADE_TYPE.LOWERR, _m);
			PopupMgr.Inst.ShowPopup (DEFINE.POPUP.POPUP_SKIN);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		public void TouchBalance()
		{
			Debug.Log("TouchBalance");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			// Balance trains both arms and both legs, two upper-body and two lower-body parts.
			DEFINE.MUSCLE_UP[] _m = new DEFINE.MUSCLE_UP[] {DEFINE.MUSCLE_UP.ARM_L, DEFINE.MUSCLE_UP.ARM_R, DEFINE.MUSCLE_UP.LEG_L,DEFINE.MUSCLE_UP.LEG_R};
			LevelMgr.Inst.SetMuscleType (DEFINE.MUSCLE_UPGRADE_TYPE.BALANCE, _m);
			PopupMgr.Inst.ShowPopup (DEFINE.POPUP.POPUP_SKIN);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		public void TouchCustom()
		{
			Debug.Log("TouchCustom");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			PopupMgr.Inst.ShowPopup (DEFINE.POPUP.POPUP_SELECTMUSCLE);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		public void TouchRandom()
		{
			Debug.Log("TouchRandom");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			// Builds four distinct values. The first draw is kept, and for each of the next three
			// the while loop redraws until it gets a value not yet in the list. For example, the
			// draws 2, 2, 5, 0, 6 give [2, 5, 0, 6], with the repeated 2 discarded.
			int _num = BO.util.Utils.RandomRange (0, 7);
			List<int> _list = new List<int> ();
			_list.Add (_num);
			for (int i = 0; i < 3; i++) {
				// This loop ends only if RandomRange(0, 7) can yield at least four different
				// values.
				while (_list.Contains(_num)) {
					_num = BO.util.Utils.RandomRange (0, 7);
				}
				_list.Add (_num);
			}
			DEFINE.MUSCLE_UP[] _m = new DEFINE.MUSCLE_UP[4];
			for (int i = 0; i < 4; i++) {
				// Each int is cast straight to MUSCLE_UP, so the enum's values must match the
				// drawn range.
				_m [i] = (DEFINE.MUSCLE_UP)_list [i];

			}
			LevelMgr.Inst.SetMuscleType (DEFINE.MUSCLE_UPGRADE_TYPE.RANDOM, _m);
			PopupMgr.Inst.ShowPopup (DEFINE.POPUP.POPUP_SKIN);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}


	}
}
