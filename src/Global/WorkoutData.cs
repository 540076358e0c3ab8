using BO.util;

namespace BO.Global
{
	/// <summary>
	/// Progress of one workout; level 1 means not yet trained.
	/// </summary>
	public class WorkoutData
	{
		public int				iLevel = 1;
		public T_BigInteger		fLevelUpCost;
		public T_BigInteger		fCurStat;
		public T_BigInteger		fPlusStat;
		public bool				bLevelUp;
	}
}
