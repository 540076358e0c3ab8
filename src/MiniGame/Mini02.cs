namespace BO.MiniGame.mini02
{
	/// <summary>
	/// Boxer: a timed tapping round, started from PopupMiniTuto.
	/// </summary>
	public class Mini02 : BaseMini
	{
		public void InitSandbag()
		{
			StartGame();
		}
	}
}
