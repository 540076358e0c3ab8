/*
 * Shows the event daily reward and pays it when closed. TouchClose grants gems by
 * GLOBAL.iEvtRewardDay, advances the day and clears the daily-reward flag, then saves and
 * refreshes the gem display before hiding.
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

namespace Prj.Popup
{
	public class PopupDailyEvtbonus : BasePopup {

		public DailyObj[]	gObj;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

			// Each DailyObj is re-initialised on every showing, not only once.
			for (int i = 0; i < gObj.Length; i++) {
				gObj[i].Init ();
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
			// Day 14 pays a flat 300 gems, and any other day pays (day+1)*10, so day 3 gives 40.
			// The day counter only increases here and is never wrapped.
			if (GLOBAL.iEvtRewardDay == 14)
				GLOBAL.iJewel += 300;
			else
				GLOBAL.iJewel += (GLOBAL.iEvtRewardDay + 1) * 10;
			GLOBAL.iEvtRewardDay++;
			
			GLOBAL.bDailyRewardShow = false;
			DataMgr.Inst.SaveDaily ();
			UiMgr.Inst.SetJewel ();
			SoundMgr.Inst.PlaySFX (SOUND.GET_JEWEL);
			PopupMgr.Inst.HidePopup (false);
		}
	}
}
