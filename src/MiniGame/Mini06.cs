namespace BO.MiniGame.mini06
{
	/// <summary>
	/// Jump rope: a timed tapping round, started from PopupMiniTuto.
	/// </summary>
	public class Mini06 : BaseMini
	{
		public void GameStart()
		{
			StartGame();
		}
	}
}
