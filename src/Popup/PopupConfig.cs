/*
 * Drives the settings popup: on showing it syncs the music and sound toggle graphics with the
 * GLOBAL flags. Its touch handlers flip those flags, update the graphics, start or stop background
 * music and persist the options through DataMgr. Closing goes through PopupMgr, and once hidden
 * the popup parks itself at DEFINE.STARTPOS, inactive.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Prj.UI;
using Prj.Tuto;
using BO.Global;
using BO.Manager;
using BO.Platform;

namespace Prj.Popup
{
	public class PopupConfig : BasePopup {

		/// <summary>
		/// Two-state graphic pairs: element 1 is shown when the setting is on and element 0 when it
		/// is off, so each array needs at least two entries.
		/// </summary>
		public GameObject[] gBgm;
		public GameObject[] gSfx;


		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			SetBgm();
			SetSfx();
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
			// bTouch is cleared on the first accepted tap, so repeat taps do nothing until
			// something sets it true again.
			if (!GLOBAL.bTouch)
				return;
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			PopupMgr.Inst.HidePopup (false);
		}
		public void TouchBgm(){
			Debug.Log ("TouchBgm");
			GLOBAL.bBGM = !GLOBAL.bBGM;
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			SetBgm ();
			// When music is turned back on, the fever track is chosen if fever mode is active and
			// the normal track otherwise.
			if(GLOBAL.bBGM){
				if(GLOBAL.bFever)
					SoundMgr.Inst.PlayBGM (SOUND.BGM_FEVER);
				else
					SoundMgr.Inst.PlayBGM (SOUND.BGM);
			}else
				SoundMgr.Inst.StopBGM ();
			DataMgr.Inst.SaveOption ();
		}

		public void TouchSfx(){
			Debug.Log ("TouchSfx");
			GLOBAL.bSFX = !GLOBAL.bSFX;
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			SetSfx ();
			DataMgr.Inst.SaveOption ();
		}

		public void TouchRate(){
			Debug.Log ("TouchRate");
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			Analytics.Inst.onAppRatingAccessed ();
			Application.OpenURL (URLs.RATE_AND);
		}

		public void TouchMoregame(){
			Debug.Log ("TouchRate");
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			Analytics.Inst.onMoregameAccessed ();
			Application.OpenURL (URLs.MORE_GAME_AND);
		}

		void SetBgm(){
			gBgm [GLOBAL.bBGM ? 1 : 0].SetActive (true);
			gBgm [GLOBAL.bBGM ? 0 : 1].SetActive (false);
		}
		void SetSfx(){
			gSfx [GLOBAL.bSFX ? 1 : 0].SetActive (true);
			gSfx [GLOBAL.bSFX ? 0 : 1].SetActive (false);
		}
	}
}
