namespace BO.MiniGame.mini07
{
	/// <summary>
	/// Football: a timed tapping round, started from PopupMiniTuto.
	/// </summary>
	public class Mini07 : BaseMini
	{
		public void SetEnemy()
		{
			StartGame();
		}
	}
}
