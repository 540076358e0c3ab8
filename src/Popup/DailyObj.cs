using UnityEngine;
using BO.Global;

namespace Prj.Popup
{
	/// <summary>
	/// One day of a daily bonus: claimed mark before the current day, today mark on it.
	/// </summary>
	public class DailyObj : MonoBehaviour
	{
		public int iDay;
		public bool bEvent;
		public GameObject gGet;
		public GameObject gToday;

		public void Init()
		{
			int day = bEvent ? GLOBAL.iEvtRewardDay : GLOBAL.iRewardDay;
			gGet.SetActive(iDay < day);
			gToday.SetActive(iDay == day);
		}
	}
}
