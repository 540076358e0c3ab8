/*
 * Holds the game's constants: enums whose integer values index tables and arrays used elsewhere,
 * the popup name table, the positions and durations of the popup and panel tweens, tutorial
 * limits, and the cost, income and buff tables.
 */
using UnityEngine;

namespace BO.Global
{
	/// <summary>
	/// Enums, tables, positions and times of the game.
	/// </summary>
	public static class DEFINE
	{
		/// <summary>
		/// Must keep the order of POPUP_NAME, because names are fetched as POPUP_NAME[(int)p]:
		/// POPUP_MINIGAME_TUTO, value 15, gives PopupMiniTuto.
		/// </summary>
		public enum POPUP
		{
			POPUP_QUIT, POPUP_CONFIG, POPUP_RATING, POPUP_SALE, POPUP_PHOTO, POPUP_LOGIN, POPUP_DAILYBONUS,
			POPUP_DAILYEVTBONUS, POPUP_JOBUNLOCK, POPUP_MUSCLETYPE, POPUP_SELECTMUSCLE, POPUP_SKIN, POPUP_MINIGAME,
			POPUP_MINIGAME_SELECT, POPUP_MINIGAME_START, POPUP_MINIGAME_TUTO, POPUP_MINIGAME_RESULT, POPUP_PVPTUTO,
			POPUP_READYTOPVP,
		}

		// The popup objects' names, in the order of POPUP.
		public static readonly string[] POPUP_NAME =
		{
			"PopupQuit", "PopupConfig", "PopupRating", "PopupSale", "PopupPhoto", "PopupLogin", "PopupDailybonus",
			"PopupDailyEvtbonus", "PopupJobunlock", "PopupMuscleType", "PopupSelectMuscle", "PopupSkin", "PopupMinigame",
			"PopupMiniSelect", "PopupMiniStart", "PopupMiniTuto", "PopupMiniResult", "PopupPvpTuto", "PopupReadyToPvp",
		};

		/// <summary>
		/// Values 0..5 index SlideMgr's six slides, and NONE lies past them.
		/// </summary>
		public enum SLIDE { SLIDE_MUSCLE, SLIDE_WORKOUT, SLIDE_JOB, SLIDE_HOME, SLIDE_SKIN, SLIDE_SHOP, NONE }
		/// <summary>
		/// GAME is 0 and MINIn is n, so mini-game index i loads (SCENE)(i + 1): index 2 loads
		/// MINI3.
		/// </summary>
		public enum SCENE { GAME, MINI1, MINI2, MINI3, MINI4, MINI5, MINI6, MINI7, MINI8 }
		/// <summary>
		/// CLOTH, FACE and HAIR, values 1..3, are the skin cards' iType and the row numbers in the
		/// skin tables.
		/// </summary>
		public enum SKIN { NONE, CLOTH, FACE, HAIR }
		public enum AD { AD_LOGIN, AD_MINI }
		public enum JOB { DELIVERY, GOLFER, BOXER, PINGPONG, BASKETMAN, ATHLETE, JUMPROPE, NFL }
		public enum MUSCLE_UP { UPPER, ARM_L, ARM_R, ABS, HIP, LEG_L, LEG_R }
		public enum MUSCLE_UPGRADE_TYPE { UPPER, LOWERR, BALANCE, RANDOM, CUSTOM }
		public enum WORKOUT { PUSHUP, SITUP, SQUAT, DUMBBELL }

		// Popups
		public static readonly Vector3 STARTPOS = new Vector3(0, -1500, 0);
		public const float POPUP_TIME = 0.2f;

		// Slides
		public static readonly Vector3 SLIDE_STARTPOS = new Vector3(0, -480, 0);
		public static readonly Vector3 SLIDE_ANI_ENDPOS = new Vector3(0, -50, 0);
		public const float SLIDE_IN_TIME = 0.3f;
		/// <summary>
		/// UiMgr.MoveUp tweens the top bar to this y over SLIDE_IN_TIME; the panel test finds
		/// Character, Bg and UI at 100.
		/// </summary>
		public const float MOVE_UP_Y = 100f;

		// Tutorial: the last sub-step of each stage
		public static readonly int[] TUTO_MAX_SUB = { 1, 2, 1, 2, 1, 0 };
		/// <summary>
		/// This is the index of the last tutorial stage, so TUTO_MAX_SUB has TUTO_MAX + 1 entries.
		/// </summary>
		public const int TUTO_MAX = 5;

		// Workouts
		public const int MAX_LEVEL = 100;
		public static readonly int[] iWorkoutInitCostVar = { 100, 500, 2000, 10000 };
		public static readonly int[] iWorkoutInitVar = { 1, 5, 20, 100 };
		public static readonly int[] iWorkoutCostVar = { 15, 15, 15, 15 };
		public static readonly int[] iWorkoutEpcVar = { 10, 10, 10, 10 };

		// Skins by [category, index]; row 0 is unused and tier 4 is priced in gems
		public static readonly int[,] iSkinTier = { { 0, 0, 0, 0 }, { 1, 2, 3, 4 }, { 1, 2, 3, 4 }, { 1, 2, 3, 4 } };
		/// <summary>
		/// Tiers 1..3 cost money and tier 4 costs 100 gems; for example, [2,3] is face skin 3.
		/// </summary>
		public static readonly int[,] iSkinVal = { { 0, 0, 0, 0 }, { 1000, 5000, 20000, 100 }, { 1000, 5000, 20000, 100 }, { 1000, 5000, 20000, 100 } };
		/// <summary>
		/// Percent added to income by the worn skin: tier 1 turns 40 a second into 40 * 105 / 100 =
		/// 42.
		/// </summary>
		public static readonly int[,] iSkinBuffVar = { { 0, 0, 0, 0 }, { 5, 10, 20, 30 }, { 5, 10, 20, 30 }, { 5, 10, 20, 30 } };

		// Jobs: money a second
		public static readonly int[] iJobMoneyVar = { 10, 20, 40, 80, 160, 320, 640, 1280 };

		// Mini-games
		public const int MINI_TIME = 10;
		public const int MINI_RACE_STEP = 20;
	}
}
