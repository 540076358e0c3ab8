/*
 * Announces a newly unlocked job. On showing it fills the name and description from localized
 * strings chosen by GLOBAL.MyJob and replaces the job image under gImgParent. Closing hides the
 * popup through PopupMgr and may advance the tutorial. TouchShareActive toggles the share panel,
 * and the per-item share handler only logs and plays the button sound.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Prj.UI;
using Prj.Tuto;
using BO.Global;
using BO.Manager;
using BO.Platform;
using BO.util;
using SmartLocalization;

namespace Prj.Popup
{
	public class PopupJobunlock : BasePopup {

		public Text 		tJobName;
		public Text 		tJobDescription;

		public GameObject 	gShare;
		public GameObject	gImgParent;
		/// <summary>
		/// Job image instance created by the last showing; it is kept so the next showing can
		/// destroy it first.
		/// </summary>
		GameObject			gJobImg;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

			// Jobs 0 to 7 each map to a name key and a description key; any other value leaves the
			// texts from the previous showing.
			switch ((int)GLOBAL.MyJob) {
			case 0:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_Delivery");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_Delivery");
				break;
			case 1:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_Golfer");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_Golfer");
				break;
			case 2:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_Boxer");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_Boxer");
				break;
			case 3:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_PingPong");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_PingPong");
				break;
			case 4:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_BasketMan");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_BasketMan");
				break;
			case 5:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_Athlete");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_Athlete");
				break;
			case 6:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_JumpRope");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_JumpRope");
				break;
			case 7:
				tJobName.text = LanguageManager.Instance.GetTextValue ("Popup_Minigame_NFL");
				tJobDescription.text = LanguageManager.Instance.GetTextValue ("Popup_Job_NFL");
				break;
			}

			// The old image is destroyed before loading, so repeated showings do not pile images
			// up under the same parent.
			if (gJobImg != null) {
				Destroy (gJobImg);
				gJobImg = null;
			}
			// The loader receives the job number minus one, so job 3 loads image index 2.
			gJobImg = Utils.LoadPrefabJobImg (gImgParent, (int)GLOBAL.MyJob-1);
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
			// This runs after the hide request. Closing advances the tutorial only while the
			// tutorial is unfinished, step 9 is not yet done and the tutorial index sits at 9.
			if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess [9] && GLOBAL.tutoIdx == 9) {
				TutoMgr.Inst.SetTuto ();
			}
		}
		public void TouchShareActive(){
			Debug.Log ("TouchShareActive");
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			if (gShare.activeSelf)
				gShare.SetActive (false);
			else
				gShare.SetActive (true);
		}
		public void TouchShare(int _iType){
			Debug.Log ("TouchShare : " + _iType);
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
		}
	}
}
