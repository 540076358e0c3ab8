/*
 * Lets the player pick a minigame. TouchStartGame records the choice in GLOBAL.iSelectMiniType,
 * halts running coroutines, switches to minigame music and loads the matching scene. TouchClose
 * hides the popup through PopupMgr.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using BO.Global;
using BO.Manager;
using BO.Platform;

namespace Prj.Popup
{
	public class PopupMinigame : BasePopup {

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

		public override void OnSetPopupData () {
			base.OnSetPopupData ();

			ShowDelegate = OnShowCallBack;
			HideDelegate = OnHideCallBack;

			m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);

		}

		public override void OnSetPopupButton () {
			base.OnSetPopupButton ();
		}

		void OnShowCallBack(){

		}

		void OnHideCallBack(){
			m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}

		public void TouchClose(){
			Debug.Log ("TouchClose");
			if (!GLOBAL.bTouch)
				return;
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			PopupMgr.Inst.HidePopup (false);
		}
		/// <summary>
		/// The choice is stored before the scene loads because the result popup later reads
		/// iSelectMiniType to compute rewards.
		/// </summary>
		public void TouchStartGame(int _iIdx){
			Debug.Log ("TouchStartGame : " + _iIdx);
			GLOBAL.iSelectMiniType = _iIdx;
			// Stops Unity coroutines on this object and kills all MEC coroutines before leaving
			// the scene.
			StopAllCoroutines ();
			GLOBAL.bMiniStart = false;
			SoundMgr.Inst.PlayBGM (SOUND.BGM_MINI, true);
			MEC.Timing.KillCoroutines ();

			// Indexes 0 to 7 load MINI1 to MINI8. Any other index changes no scene, though the
			// type, music and stopped coroutines have already taken effect.
			switch (_iIdx) {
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
