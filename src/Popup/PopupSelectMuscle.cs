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
	/// <summary>
	/// Custom training focus: the player marks four of the seven MUSCLE_UP parts.
	/// </summary>
	public class PopupSelectMuscle : BasePopup
	{
		public GameObject[] gPart;
		private List<int> lPart = new List<int>();

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			// Every show starts with no part chosen.
			lPart.Clear();
			for (int i = 0; i < gPart.Length; i++)
			{
				gPart[i].SetActive(false);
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

		/// <summary>
		/// Toggles part i (a MUSCLE_UP value); a fifth part is not taken.
		/// </summary>
		public void TouchPart(int i)
		{
			Debug.Log("TouchPart : " + i);
			if (lPart.Contains(i))
			{
				lPart.Remove(i);
				gPart[i].SetActive(false);
			}
			else if (lPart.Count < 4)
			{
				lPart.Add(i);
				gPart[i].SetActive(true);
			}
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
		}

		/// <summary>
		/// Sets the chosen parts as the CUSTOM focus once four are chosen, then opens the skin popup.
		/// </summary>
		public void TouchOk()
		{
			Debug.Log("TouchOk");
			if (lPart.Count < 4 || !GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			DEFINE.MUSCLE_UP[] _m = lPart.Select(p => (DEFINE.MUSCLE_UP)p).ToArray();
			LevelMgr.Inst.SetMuscleType(DEFINE.MUSCLE_UPGRADE_TYPE.CUSTOM, _m);
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_SKIN);
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}

		public void TouchClose()
		{
			Debug.Log("TouchClose");
			if (!GLOBAL.bTouch) return;
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.BTN);
			PopupMgr.Inst.HidePopup();
		}
	}
}
