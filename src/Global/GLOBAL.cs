using BO.util;

namespace BO.Global
{
	/// <summary>
	/// The game's shared state. DataMgr fills it from the save at boot.
	/// </summary>
	public static class GLOBAL
	{
		// Options and runtime flags
		public static bool		bBGM = true;
		public static bool		bSFX = true;
		public static bool		bTouch = true;
		public static bool		bPopupShow;
		public static bool		bSlideShow;
		public static bool		bFever;
		public static bool		bMiniStart;
		public static bool[]	bUpgrade = new bool[6];

		// Tutorial
		public static bool		bTuto;
		public static bool		bTutoCompleted;
		public static bool[]	bTutoProcess = new bool[13];
		public static int		tutoIdx;
		public static int		tutoIdx1;
		public static int		tutoIdx2;

		// Money, energy and gems
		public static T_BigInteger	fMoney;
		public static T_BigInteger	fEnergy;
		public static T_BigInteger	biMoneyPerSec;
		public static T_BigInteger	biEnergyPerSec;
		public static T_BigInteger	biRewardEnergy;
		public static T_BigInteger	biRewardMoney;
		public static int		iJewel;
		public static int		iFan;
		public static string	WaitTime = "";

		// Workouts, training focus and job
		public static WorkoutData[]	WorkoutStat = new WorkoutData[4];
		public static DEFINE.MUSCLE_UPGRADE_TYPE	muscleUpgradeType;
		public static DEFINE.MUSCLE_UP[]	muscleUp = new DEFINE.MUSCLE_UP[4];
		public static DEFINE.JOB	MyJob;
		public static bool[]	bJobUnlock = new bool[8];

		// Skins: index 0 of each array is unused, categories are 1 to 3
		public static DEFINE.SKIN	iSkinType;
		public static int[]		iSelectSkin = { -1, -1, -1, -1 };
		public static bool[]	bClothSkinUnlock = new bool[4];
		public static bool[]	bFaceSkinUnlock = new bool[4];
		public static bool[]	bHairSkinUnlock = new bool[4];

		// Rating, achievements and daily bonus
		public static bool		bRating;
		public static bool		bRating2;
		public static int[]		AchiveData = new int[10];
		public static bool		bDailyRewardShow;
		public static int		iRewardDay;
		public static int		iRewardAllDay;
		public static int		iEvtRewardDay;

		// Mini-games
		public static int		iSelectMiniType;
		public static int		miniScore;
		public static int		miniJewel;
		public static int		miniFan;
		public static int[]		miniPlaycnt = new int[8];
		public static int[]		miniBestScore = new int[8];
	}
}
