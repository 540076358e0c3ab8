namespace BO.MiniGame.mini00
{
	/// <summary>
	/// Delivery: a timed tapping round, started from PopupMiniTuto.
	/// </summary>
	public class Mini00 : BaseMini
	{
		public void InitBox()
		{
			StartGame();
		}
	}
}
