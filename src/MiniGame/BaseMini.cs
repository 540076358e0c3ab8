using System.Collections.Generic;
using UnityEngine;
using MEC;
using BO.Global;
using Prj.Popup;

namespace BO.MiniGame
{
	/// <summary>
	/// Base of the mini-games: a timed round in which every touch scores one point.
	/// </summary>
	public class BaseMini : MonoBehaviour
	{
		// The how-to popup comes first; closing it starts the game.
		void Start()
		{
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINIGAME_TUTO);
		}

		public void StartGame()
		{
			GLOBAL.miniScore = 0;
			Timing.RunCoroutine(Round());
		}

		IEnumerator<float> Round()
		{
			yield return Timing.WaitForSeconds(DEFINE.MINI_TIME);
			// A round that already ended does not end twice.
			if (GLOBAL.bMiniStart)
				EndGame();
		}

		public virtual void TouchPlay()
		{
			if (GLOBAL.bMiniStart)
				GLOBAL.miniScore++;
		}

		protected void EndGame()
		{
			GLOBAL.bMiniStart = false;
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINIGAME_RESULT);
		}
	}
}
