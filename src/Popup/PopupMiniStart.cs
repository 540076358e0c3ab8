/*
 * Shows the name and description of the mini game chosen in GLOBAL.iSelectMiniType, then starts
 * it. The same index drives both switches, so text and scene stay paired: index 0 loads
 * DEFINE.SCENE.MINI1 and index 7 loads MINI8. Closing returns to the mini game select popup.
 * Starting hides the popup, switches to the mini game music and changes scene.
 */
using UnityEngine;
using UnityEngine.UI;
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
	public class PopupMiniStart : BasePopup
	{
		/// <summary>
		/// These labels are filled from the localization table each time the popup opens.
		/// </summary>
		public Text tJobName, tJobDescription;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			// For example, iSelectMiniType 3 reads the Popup_Minigame_PingPong keys. A value
			// outside 0 to 7 matches no case and leaves the labels showing whatever they showed
			// last.
			switch (GLOBAL.iSelectMiniType)
			{
				case 0:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Delivery");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Delivery_Script00");
					break;
				case 1:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Golfer");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Golfer_Script00");
					break;
				case 2:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Boxer");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Boxer_Script00");
					break;
				case 3:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_PingPong");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_PingPong_Script00");
					break;
				case 4:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_BasketMan");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_BasketMan_Script00");
					break;
				case 5:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Athlete");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_Athlete_Script00");
					break;
				case 6:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_JumpRope");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_JumpRope_Script00");
					break;
				case 7:
					tJobName.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_NFL");
					tJobDescription.text = LanguageManager.Instance.GetTextValue("Popup_Minigame_NFL_Script00");
					break;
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
			// Opens the select popup before hiding this one, so the player goes back to choosing a
			// mini game.
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINIGAME_SELECT);
			PopupMgr.Inst.HidePopup();
		}

		//mini Start
		public void TouchStartGame(){
			// Unlike TouchClose, this handler neither checks nor clears GLOBAL.bTouch. It stops
			// this component's coroutines and all MEC coroutines, and resets bMiniStart, before
			// the scene change.
			base.StopAllCoroutines ();
			GLOBAL.bMiniStart = false;
			SoundMgr.Inst.PlayBGM (SOUND.BGM_MINI, true);
			Timing.KillCoroutines ();

			PopupMgr.Inst.HidePopup ();
			// The scene number is one more than the index, so index 3 loads MINI4. An index
			// outside 0 to 7 still hides the popup and plays the mini game music, but changes no
			// scene.
			switch (GLOBAL.iSelectMiniType)
			{
				case 0:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI1);
					break;
				case 1:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI2);
					break;
				case 2:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI3);
					break;
				case 3:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI4);
					break;
				case 4:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI5);
					break;
				case 5:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI6);
					break;
				case 6:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI7);
					break;
				case 7:
					SceneMgr.Inst.ChangeScene(DEFINE.SCENE.MINI8);
					break;
			}
		}
	}
}
