/*
 * Shows the daily bonus for a seven-day cycle and pays it on close. TouchClose adds gems for the
 * current cycle day and advances both the cycle day and the total-days counter. It then saves and
 * refreshes the gem display.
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
	public class PopupDailybonus : BasePopup {

		public DailyObj[]	gObj;


		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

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
			// Days 0-1 pay 10 gems, days 2-3 pay 20, day 4 pays 30, day 5 pays 50 and day 6 pays
			// 100. A day outside 0..6 pays nothing but still advances.
			switch (GLOBAL.iRewardDay) {
			case 0:
			case 1:
				GLOBAL.iJewel += 10;
				break;
			case 2:
			case 3:
				GLOBAL.iJewel += 20;
				break;
			case 4:
				GLOBAL.iJewel += 30;
				break;
			case 5:
				GLOBAL.iJewel += 50;
				break;
			case 6:
				GLOBAL.iJewel += 100;
				break;
			}
			GLOBAL.iRewardDay++;
			GLOBAL.iRewardAllDay++;
			// The cycle wraps after day 6: claiming day 6 gives 100 gems and resets iRewardDay to
			// 0, while iRewardAllDay keeps counting.
			if (GLOBAL.iRewardDay > 6)
				GLOBAL.iRewardDay = 0;
			
			GLOBAL.bDailyRewardShow = false;
			DataMgr.Inst.SaveDaily ();
			UiMgr.Inst.SetJewel ();
			SoundMgr.Inst.PlaySFX (SOUND.GET_JEWEL);
			PopupMgr.Inst.HidePopup (false);
		}


	}
}
