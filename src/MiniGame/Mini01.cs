using BO.Global;

namespace BO.MiniGame.mini01
{
	/// <summary>
	/// Golf: PopupMiniTuto only sets bMiniStart, so the round starts here once it is set.
	/// </summary>
	public class Mini01 : BaseMini
	{
		bool bStarted;

		void Update()
		{
			if (!bStarted && GLOBAL.bMiniStart)
			{
				bStarted = true;
				StartGame();
			}
		}
	}
}
