namespace BO.Platform
{
	/// <summary>
	/// Store addresses opened by the rating and more-games buttons.
	/// </summary>
	public static class URLs
	{
		public const string RATE_AND = "market://details?id=com.example.idletraining";
		public const string MORE_GAME_AND = "market://search?q=pub:ExampleStudio";
	}
}
