using UnityEngine;
using BO.Global;

namespace BO.Manager
{
	/// <summary>
	/// Workout level-ups and the training focus; lives in the GAME scene.
	/// </summary>
	public class LevelMgr : MonoBehaviour
	{
		public static LevelMgr Inst;

		void Awake ()
		{
			Inst = this;
		}

		/// <summary>
		/// Pays the cost in energy and adds the gain; the caller checks that it is affordable.
		/// </summary>
		public void LevelUpWorkout (DEFINE.WORKOUT w)
		{
			WorkoutData _w = GLOBAL.WorkoutStat [(int)w];
			GLOBAL.fEnergy -= _w.fLevelUpCost;
			_w.fCurStat += _w.fPlusStat;
			_w.iLevel++;
			Prj.UI.UiMgr.Inst.SetMusclePoint ();
			Prj.Game.GameMgr.Inst.StartGetEnergy ();
		}

		public void SetMuscleType (DEFINE.MUSCLE_UPGRADE_TYPE type, DEFINE.MUSCLE_UP[] parts)
		{
			GLOBAL.muscleUpgradeType = type;
			// A copy, so that the caller may reuse its array.
			GLOBAL.muscleUp = (DEFINE.MUSCLE_UP[])parts.Clone ();
			DataMgr.Inst.SaveMuscle ();
		}
	}
}
