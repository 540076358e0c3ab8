/*
 * Shows the login reward amounts and pays them. A plain close adds the energy and money rewards
 * once, saves both and refreshes the display. The double-reward path requests a rewarded ad and,
 * through GetReward, pays twice the amounts after a short wait. The bGet flag is reset on every
 * showing and lets the doubled payout run at most once per showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Prj.UI;
using Prj.Tuto;
using BO.Global;
using BO.Manager;
using BO.Platform;
using BO.util;

namespace Prj.Popup
{
	public class PopupLogin : BasePopup {

		public Text 	tEnergy;
		public Text 	tMoney;
		/// <summary>
		/// Set true on each showing and cleared by GetReward before the doubled payout starts.
		/// </summary>
		bool			bGet = true;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

			bGet = true;
			tEnergy.text = Utils.formatNumberBI (GLOBAL.biRewardEnergy);
			tMoney.text = Utils.formatNumberBI (GLOBAL.biRewardMoney);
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

		/// <summary>
		/// Like the other close handlers, this one checks bTouch, so a second tap before the popup
		/// has left pays nothing more.
		/// </summary>
		public void TouchClose(){
			Debug.Log ("TouchClose");
			if (!GLOBAL.bTouch)
				return;
			GLOBAL.bTouch = false;
			tEnergy.text = Utils.formatNumberBI (GLOBAL.biRewardEnergy);
			tMoney.text = Utils.formatNumberBI (GLOBAL.biRewardMoney);
			GLOBAL.fEnergy += GLOBAL.biRewardEnergy;	// 근력
			GLOBAL.fMoney += GLOBAL.biRewardMoney;		// 돈
			DataMgr.Inst.SaveMoney ();
			DataMgr.Inst.SaveEnergy ();
			UiMgr.Inst.SetMusclePoint ();
			PopupMgr.Inst.HidePopup (false);
		}

		public void TouchDoubleReward(){
			Debug.Log ("TouchDoubleReward");
			if (!GLOBAL.bTouch)
				return;
			GLOBAL.bTouch = false;
			// The ad is requested with no callback object and the AD_LOGIN placement, and bTouch
			// is left cleared.
			Platform.AdmobMgr.Inst.showReward(null, DEFINE.AD.AD_LOGIN);
		}

		IEnumerator<float> AdCallback(){
			// Waits half a second on MEC timing, then adds twice each reward and hides the popup;
			// energy 50 and money 200 pay 100 and 400.
			yield return MEC.Timing.WaitForSeconds (0.5f);
			Debug.Log ("GLOBAL.biRewardCoin : " + GLOBAL.biRewardEnergy);
			Debug.Log ("GLOBAL.biRewardMoney : " + GLOBAL.biRewardMoney);
			GLOBAL.fEnergy += GLOBAL.biRewardEnergy * 2;	// 근력
			GLOBAL.fMoney += GLOBAL.biRewardMoney * 2;		// 돈
			UiMgr.Inst.SetMusclePoint ();
			PopupMgr.Inst.HidePopup (false);
		}

		public void GetReward(){
			if (!bGet)
				return;
			bGet = false;
			MEC.Timing.RunCoroutine (AdCallback ());

		}
	}
}
