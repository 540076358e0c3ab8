/*
 * Closing this popup starts the selected mini game. It sets GLOBAL.bMiniStart, finds the mini game
 * object by name in the loaded scene and calls that object's setup method, chosen by
 * GLOBAL.iSelectMiniType.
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
using BO.MiniGame.mini00;
using BO.MiniGame.mini02;
using BO.MiniGame.mini03;
using BO.MiniGame.mini04;
using BO.MiniGame.mini05;
using BO.MiniGame.mini06;
using BO.MiniGame.mini07;

namespace Prj.Popup
{
	public class PopupMiniTuto : BasePopup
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
			GLOBAL.bMiniStart = true;
			// Index 1 has no case, so for it only bMiniStart is set. Each named object must exist
			// and be active, because GameObject.Find returns null otherwise and the call then
			// throws before HidePopup runs.
			switch (GLOBAL.iSelectMiniType)
			{
				case 0:
					GameObject.Find ("Mini00").GetComponent<Mini00> ().InitBox ();
					break;
				case 2:
					GameObject.Find("Mini02").GetComponent<Mini02> ().InitSandbag ();
					break;
				case 3:
					// pingpong
					GameObject.Find("Game00").GetComponent<Mini03> ().SetPinpong();
					break;
				case 4:
					GameObject.Find("Mini04").GetComponent<Mini04>().Setgauge();
					break;
				case 5:
					GameObject.Find("Mini05").GetComponent<Mini05>().GameStart();
					break;
				case 6:
					GameObject.Find ("Jump_Rope").GetComponent<Mini06> ().GameStart ();
					break;
				case 7:
					GameObject.Find("Mini07").GetComponent<Mini07>().SetEnemy();
					break;
			}

			PopupMgr.Inst.HidePopup();
		}
	}
}
