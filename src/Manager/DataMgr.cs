using System;
using System.Globalization;
using UnityEngine;
using BO.Global;
using BO.util;

namespace BO.Manager
{
	/// <summary>
	/// Loads the game from PlayerPrefs at boot and saves it; lives on the persistent Managers object.
	/// Keys are the GLOBAL field names, array items <name><index>, bools 0/1, big numbers strings.
	/// </summary>
	public class DataMgr : MonoBehaviour
	{
		public static DataMgr Inst;

		void Awake ()
		{
			Inst = this;
			DontDestroyOnLoad (gameObject);
			LoadData ();
		}

		/// <summary>
		/// Sets every GLOBAL field: saved values, a new game's where nothing is saved yet, and
		/// cleared runtime flags, so that a second boot in one process starts clean.
		/// </summary>
		public void LoadData ()
		{
			GLOBAL.bBGM = GetBool ("bBGM", true);
			GLOBAL.bSFX = GetBool ("bSFX", true);

			GLOBAL.tutoIdx = PlayerPrefs.GetInt ("tutoIdx");
			GLOBAL.tutoIdx1 = PlayerPrefs.GetInt ("tutoIdx1");
			GLOBAL.tutoIdx2 = PlayerPrefs.GetInt ("tutoIdx2");
			GLOBAL.bTutoCompleted = GetBool ("bTutoCompleted", false);
			GLOBAL.bTutoProcess = ReadBools ("bTutoProcess", new bool[13]);

			GLOBAL.iSelectSkin = ReadInts ("iSelectSkin", new int[] { -1, -1, -1, -1 });
			GLOBAL.bClothSkinUnlock = ReadBools ("bClothSkinUnlock", new bool[4]);
			GLOBAL.bFaceSkinUnlock = ReadBools ("bFaceSkinUnlock", new bool[4]);
			GLOBAL.bHairSkinUnlock = ReadBools ("bHairSkinUnlock", new bool[4]);

			// A new game has the first job only.
			GLOBAL.MyJob = (DEFINE.JOB)PlayerPrefs.GetInt ("MyJob", (int)DEFINE.JOB.DELIVERY);
			bool[] _jobs = new bool[8];
			_jobs [0] = true;
			GLOBAL.bJobUnlock = ReadBools ("bJobUnlock", _jobs);

			GLOBAL.bRating = GetBool ("bRating", false);
			GLOBAL.bRating2 = GetBool ("bRating2", false);
			GLOBAL.AchiveData = ReadInts ("AchiveData", new int[10]);

			GLOBAL.fEnergy = GetBig ("fEnergy", 100);
			GLOBAL.fMoney = GetBig ("fMoney", 0);
			GLOBAL.iJewel = PlayerPrefs.GetInt ("iJewel");
			GLOBAL.iFan = PlayerPrefs.GetInt ("iFan");
			GLOBAL.iRewardDay = PlayerPrefs.GetInt ("iRewardDay");
			GLOBAL.iRewardAllDay = PlayerPrefs.GetInt ("iRewardAllDay");
			GLOBAL.iEvtRewardDay = PlayerPrefs.GetInt ("iEvtRewardDay");
			GLOBAL.miniPlaycnt = ReadInts ("miniPlaycnt", new int[8]);
			GLOBAL.miniBestScore = ReadInts ("miniBestScore", new int[8]);

			// A new game's workouts are at level 1 with their initial cost and gain.
			GLOBAL.WorkoutStat = new WorkoutData[4];
			for (int i = 0; i < GLOBAL.WorkoutStat.Length; i++)
			{
				string _key = "WorkoutStat" + i + "_";
				WorkoutData _w = new WorkoutData ();
				_w.iLevel = PlayerPrefs.GetInt (_key + "iLevel", 1);
				_w.fLevelUpCost = GetBig (_key + "fLevelUpCost", DEFINE.iWorkoutInitCostVar [i]);
				_w.fCurStat = GetBig (_key + "fCurStat", 0);
				_w.fPlusStat = GetBig (_key + "fPlusStat", DEFINE.iWorkoutInitVar [i]);
				GLOBAL.WorkoutStat [i] = _w;
			}
			GLOBAL.muscleUpgradeType = (DEFINE.MUSCLE_UPGRADE_TYPE)PlayerPrefs.GetInt ("muscleUpgradeType");
			GLOBAL.muscleUp = Array.ConvertAll (ReadInts ("muscleUp", new int[4]), m => (DEFINE.MUSCLE_UP)m);

			GLOBAL.WaitTime = PlayerPrefs.GetString ("WaitTime", "");
			// The daily bonus is offered when its last claim was not today.
			GLOBAL.bDailyRewardShow = PlayerPrefs.GetString ("DailyDay") != Today ();

			// Runtime state, never saved
			GLOBAL.bTouch = true;
			GLOBAL.bPopupShow = false;
			GLOBAL.bSlideShow = false;
			GLOBAL.bTuto = false;
			GLOBAL.bFever = false;
			GLOBAL.bMiniStart = false;
			GLOBAL.bUpgrade = new bool[6];
			GLOBAL.iSkinType = DEFINE.SKIN.NONE;
			GLOBAL.iSelectMiniType = 0;
			GLOBAL.miniScore = 0;
			GLOBAL.miniJewel = 0;
			GLOBAL.miniFan = 0;
			GLOBAL.biRewardEnergy = 0;
			GLOBAL.biRewardMoney = 0;
			GLOBAL.biMoneyPerSec = 0;
			GLOBAL.biEnergyPerSec = 0;
		}

		#region SAVE

		/// <summary>
		/// Writes everything but the day of the last daily claim, which only SaveDaily marks.
		/// </summary>
		public void SaveData ()
		{
			WriteOption ();
			WriteTuto ();
			WriteSkins ();
			WriteRating ();
			WriteWorkouts ();
			WriteDaily ();
			WriteMuscle ();
			WriteWaitTime ();
			SetBig ("fEnergy", GLOBAL.fEnergy);
			SetBig ("fMoney", GLOBAL.fMoney);
			PlayerPrefs.SetInt ("iJewel", GLOBAL.iJewel);
			PlayerPrefs.SetInt ("iFan", GLOBAL.iFan);
			PlayerPrefs.SetInt ("MyJob", (int)GLOBAL.MyJob);
			WriteBools ("bJobUnlock", GLOBAL.bJobUnlock);
			WriteInts ("AchiveData", GLOBAL.AchiveData);
			WriteInts ("miniPlaycnt", GLOBAL.miniPlaycnt);
			WriteInts ("miniBestScore", GLOBAL.miniBestScore);
			PlayerPrefs.Save ();
		}

		public void SaveTuto ()
		{
			WriteTuto ();
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Stores the skins, and the gems and money a skin purchase paid.
		/// </summary>
		public void SaveSkins ()
		{
			WriteSkins ();
			SetBig ("fMoney", GLOBAL.fMoney);
			PlayerPrefs.SetInt ("iJewel", GLOBAL.iJewel);
			PlayerPrefs.Save ();
		}

		public void SaveAchive (int i)
		{
			PlayerPrefs.SetInt ("AchiveData" + i, GLOBAL.AchiveData [i]);
			PlayerPrefs.Save ();
		}

		public void SaveRating ()
		{
			WriteRating ();
			PlayerPrefs.Save ();
		}

		public void SaveWorkouts ()
		{
			WriteWorkouts ();
			PlayerPrefs.Save ();
		}

		public void SaveEnergy ()
		{
			SetBig ("fEnergy", GLOBAL.fEnergy);
			PlayerPrefs.Save ();
		}

		public void SaveMoney ()
		{
			SetBig ("fMoney", GLOBAL.fMoney);
			PlayerPrefs.Save ();
		}

		public void SaveJewel ()
		{
			PlayerPrefs.SetInt ("iJewel", GLOBAL.iJewel);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Stores the current time, from which the login reward counts the idle income.
		/// </summary>
		public void SaveWaitEnergy ()
		{
			WriteWaitTime ();
			PlayerPrefs.Save ();
		}

		public void SaveOption ()
		{
			WriteOption ();
			PlayerPrefs.Save ();
		}

		public void SaveMini ()
		{
			PlayerPrefs.SetInt ("iFan", GLOBAL.iFan);
			PlayerPrefs.Save ();
		}

		public void SetMini (int i)
		{
			PlayerPrefs.SetInt ("miniPlaycnt" + i, GLOBAL.miniPlaycnt [i]);
			PlayerPrefs.SetInt ("miniBestScore" + i, GLOBAL.miniBestScore [i]);
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Stores the daily counters, the gems the bonus paid and today as the day of the last claim.
		/// </summary>
		public void SaveDaily ()
		{
			WriteDaily ();
			PlayerPrefs.SetInt ("iJewel", GLOBAL.iJewel);
			PlayerPrefs.SetString ("DailyDay", Today ());
			PlayerPrefs.Save ();
		}

		public void SaveMuscle ()
		{
			WriteMuscle ();
			PlayerPrefs.Save ();
		}

		#endregion

		#region WRITE GROUPS

		void WriteOption ()
		{
			SetBool ("bBGM", GLOBAL.bBGM);
			SetBool ("bSFX", GLOBAL.bSFX);
		}

		void WriteTuto ()
		{
			PlayerPrefs.SetInt ("tutoIdx", GLOBAL.tutoIdx);
			PlayerPrefs.SetInt ("tutoIdx1", GLOBAL.tutoIdx1);
			PlayerPrefs.SetInt ("tutoIdx2", GLOBAL.tutoIdx2);
			SetBool ("bTutoCompleted", GLOBAL.bTutoCompleted);
			WriteBools ("bTutoProcess", GLOBAL.bTutoProcess);
		}

		void WriteSkins ()
		{
			WriteInts ("iSelectSkin", GLOBAL.iSelectSkin);
			WriteBools ("bClothSkinUnlock", GLOBAL.bClothSkinUnlock);
			WriteBools ("bFaceSkinUnlock", GLOBAL.bFaceSkinUnlock);
			WriteBools ("bHairSkinUnlock", GLOBAL.bHairSkinUnlock);
		}

		void WriteRating ()
		{
			SetBool ("bRating", GLOBAL.bRating);
			SetBool ("bRating2", GLOBAL.bRating2);
		}

		void WriteWorkouts ()
		{
			for (int i = 0; i < GLOBAL.WorkoutStat.Length; i++)
			{
				string _key = "WorkoutStat" + i + "_";
				WorkoutData _w = GLOBAL.WorkoutStat [i];
				PlayerPrefs.SetInt (_key + "iLevel", _w.iLevel);
				SetBig (_key + "fLevelUpCost", _w.fLevelUpCost);
				SetBig (_key + "fCurStat", _w.fCurStat);
				SetBig (_key + "fPlusStat", _w.fPlusStat);
			}
		}

		void WriteDaily ()
		{
			PlayerPrefs.SetInt ("iRewardDay", GLOBAL.iRewardDay);
			PlayerPrefs.SetInt ("iRewardAllDay", GLOBAL.iRewardAllDay);
			PlayerPrefs.SetInt ("iEvtRewardDay", GLOBAL.iEvtRewardDay);
		}

		void WriteMuscle ()
		{
			PlayerPrefs.SetInt ("muscleUpgradeType", (int)GLOBAL.muscleUpgradeType);
			WriteInts ("muscleUp", Array.ConvertAll (GLOBAL.muscleUp, m => (int)m));
		}

		void WriteWaitTime ()
		{
			GLOBAL.WaitTime = DateTime.Now.Ticks.ToString ();
			PlayerPrefs.SetString ("WaitTime", GLOBAL.WaitTime);
		}

		#endregion

		#region KEY HELPERS

		static string Today ()
		{
			return DateTime.Now.ToString ("yyyyMMdd", CultureInfo.InvariantCulture);
		}

		static bool GetBool (string key, bool def)
		{
			return PlayerPrefs.GetInt (key, def ? 1 : 0) == 1;
		}

		static void SetBool (string key, bool v)
		{
			PlayerPrefs.SetInt (key, v ? 1 : 0);
		}

		static T_BigInteger GetBig (string key, T_BigInteger def)
		{
			string _s = PlayerPrefs.GetString (key, "");
			return _s == "" ? def : T_BigInteger.Parse (_s);
		}

		static void SetBig (string key, T_BigInteger v)
		{
			PlayerPrefs.SetString (key, v.ToString ());
		}

		// Fills the given new-game array with the saved items and returns it.
		static bool[] ReadBools (string name, bool[] a)
		{
			for (int i = 0; i < a.Length; i++)
				a [i] = GetBool (name + i, a [i]);
			return a;
		}

		static void WriteBools (string name, bool[] a)
		{
			for (int i = 0; i < a.Length; i++)
				SetBool (name + i, a [i]);
		}

		static int[] ReadInts (string name, int[] a)
		{
			for (int i = 0; i < a.Length; i++)
				a [i] = PlayerPrefs.GetInt (name + i, a [i]);
			return a;
		}

		static void WriteInts (string name, int[] a)
		{
			for (int i = 0; i < a.Length; i++)
				PlayerPrefs.SetInt (name + i, a [i]);
		}

		#endregion
	}
}
