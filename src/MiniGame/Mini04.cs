namespace BO.MiniGame.mini04
{
	/// <summary>
	/// Basketball: a timed tapping round, started from PopupMiniTuto.
	/// </summary>
	public class Mini04 : BaseMini
	{
		public void Setgauge()
		{
			StartGame();
		}
	}
}
