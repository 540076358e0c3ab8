namespace BO.MiniGame.mini03
{
	/// <summary>
	/// Ping-pong: a timed tapping round, started from PopupMiniTuto.
	/// </summary>
	public class Mini03 : BaseMini
	{
		public void SetPinpong()
		{
			StartGame();
		}
	}
}
