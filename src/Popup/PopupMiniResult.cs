/*
 * Shows the result of a finished minigame. On showing it prints the score, turns it into gem and
 * fan rewards by GLOBAL.iSelectMiniType, and updates the play count and best score for that game.
 * The optional ad path doubles only the gems and swaps the button pair. TouchReward then adds the
 * rewards, saves, restores the main music and returns to the game scene.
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

namespace Prj.Popup
{
	public class PopupMiniResult : BasePopup {

		public Text 		tScore;
		public Text 		tJewel;
		public Text 		tFan;
		/// <summary>
		/// Button pair: element 0 is shown before the ad bonus is taken and element 1 after
		/// AdCallback runs.
		/// </summary>
		public GameObject[]	gBtns;
		/// <summary>
		/// Reset to true on every showing; GetReward clears it, so the gem doubling happens at most
		/// once per showing.
		/// </summary>
		bool				bGet = true;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			gBtns [0].SetActive (true);
			gBtns [1].SetActive (false);

			bGet = true;
			SoundMgr.Inst.PlaySFX (SOUND.SFX_CHEER);
			// Game 5 (the race) scores hundredths of a second, so it shows the time in seconds.
			if (GLOBAL.iSelectMiniType == 5)
				tScore.text = (GLOBAL.miniScore/100f).ToString ();
			else
				tScore.text = GLOBAL.miniScore.ToString ();

			// Games 0, 2, 3 and 4 pay one gem and ten fans per point. Game 1 pays score/10 gems by
			// integer division plus one fan per point, so 37 gives 3 gems and 37 fans. Games 6 and
			// 7 pay 3 and 5 gems per point, with 30 and 50 fans.
			switch (GLOBAL.iSelectMiniType) {
			case 0:
				GLOBAL.miniJewel = GLOBAL.miniScore;
				GLOBAL.miniFan = GLOBAL.miniScore*10;
				break;
			case 1:
				GLOBAL.miniJewel = GLOBAL.miniScore/10;
				GLOBAL.miniFan = GLOBAL.miniScore;
				break;
			case 2:
				GLOBAL.miniJewel = GLOBAL.miniScore;
				GLOBAL.miniFan = GLOBAL.miniScore*10;
				break;
			case 3:
				GLOBAL.miniJewel = GLOBAL.miniScore;
				GLOBAL.miniFan = GLOBAL.miniScore*10;
				break;
			case 4:
				GLOBAL.miniJewel = GLOBAL.miniScore;
				GLOBAL.miniFan = GLOBAL.miniScore*10;
				break;
			case 5:
				// Lower is better here: a score of 700 gives (15-7)*5 = 40 gems and 240 fans, and
				// a score of 1500 or more gives nothing.
				GLOBAL.miniJewel = System.Math.Max (0, 15-GLOBAL.miniScore/100)*5;
				GLOBAL.miniFan = System.Math.Max (0, 15-GLOBAL.miniScore/100)*30;
				break;
			case 6:
				GLOBAL.miniJewel = GLOBAL.miniScore*3;
				GLOBAL.miniFan = GLOBAL.miniScore*30;
				break;
			case 7:
				GLOBAL.miniJewel = GLOBAL.miniScore*5;
				GLOBAL.miniFan = GLOBAL.miniScore*50;
				break;
			}
			tJewel.text = GLOBAL.miniJewel.ToString ();
			tFan.text = GLOBAL.miniFan.ToString ();

			// Play count and best score are indexed by game type, so both arrays need an entry for
			// each type from 0 to 7.
			GLOBAL.miniPlaycnt [GLOBAL.iSelectMiniType] ++;
			if (GLOBAL.miniBestScore [GLOBAL.iSelectMiniType] < GLOBAL.miniScore)
				GLOBAL.miniBestScore [GLOBAL.iSelectMiniType] = GLOBAL.miniScore;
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

		public void TouchReward(){
			Debug.Log ("TouchReward");
			// Sets bTouch back to true on the way to the game scene, re-enabling the taps that
			// TouchRewardAd cleared.
			GLOBAL.bTouch = true;
			GLOBAL.iJewel += GLOBAL.miniJewel;
			GLOBAL.iFan += GLOBAL.miniFan;
			SoundMgr.Inst.PlaySFX (SOUND.BTN);
			Analytics.Inst.onMiniCompleted (GLOBAL.iSelectMiniType);
			DataMgr.Inst.SetMini (GLOBAL.iSelectMiniType);
			DataMgr.Inst.SaveJewel ();
			DataMgr.Inst.SaveMini ();
			SoundMgr.Inst.PlayBGM (SOUND.BGM, true);
			PopupMgr.Inst.HidePopup (false);
			SceneMgr.Inst.ChangeScene (DEFINE.SCENE.GAME);
		}

		public void TouchRewardAd(){
			Debug.Log ("TouchRewardAd");
			if (!GLOBAL.bTouch)
				return;
			GLOBAL.bTouch = false;
			Platform.AdmobMgr.Inst.showReward(null, DEFINE.AD.AD_MINI);
		}

		IEnumerator<float> AdCallback(){
			yield return MEC.Timing.WaitForSeconds (0.5f);
			// Only the gem reward doubles; the fan reward stays as computed on showing.
			GLOBAL.miniJewel *= 2;
			tJewel.text = GLOBAL.miniJewel.ToString ();
			gBtns [0].SetActive (false);
			gBtns [1].SetActive (true);
			bGet = false;
		}

		public void GetReward(){
			if (!bGet)
				return;
			bGet = false;
			MEC.Timing.RunCoroutine (AdCallback ());

		}
	}
}
