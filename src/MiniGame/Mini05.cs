using UnityEngine;
using BO.Global;

namespace BO.MiniGame.mini05
{
	/// <summary>
	/// Race: no time limit; the score is the time taken for MINI_RACE_STEP steps, lower is better.
	/// </summary>
	public class Mini05 : BaseMini
	{
		int iStep;
		float fStartTime;

		public void GameStart()
		{
			GLOBAL.miniScore = 0;
			iStep = 0;
			fStartTime = Time.time;
		}

		// Each touch is a step; the last one scores hundredths of a second and ends the race.
		public override void TouchPlay()
		{
			if (!GLOBAL.bMiniStart)
				return;
			iStep++;
			if (iStep >= DEFINE.MINI_RACE_STEP)
			{
				GLOBAL.miniScore = (int)((Time.time - fStartTime) * 100);
				EndGame();
			}
		}
	}
}
