// Stand-in for the analytics service: each event is printed as "[analytics] <method> <value>" instead of sent.
using UnityEngine;

namespace BO.Platform
{
	/// <summary>
	/// Game events for the analytics service; lives on the persistent Managers object.
	/// </summary>
	public class Analytics : MonoBehaviour
	{
		public static Analytics Inst;

		void Awake ()
		{
			Inst = this;
			DontDestroyOnLoad (gameObject);
		}

		public void onAppRatingAccessed ()
		{
			Debug.Log ("[analytics] onAppRatingAccessed");
		}

		public void onMoregameAccessed ()
		{
			Debug.Log ("[analytics] onMoregameAccessed");
		}

		public void onMiniCompleted (int iType)
		{
			Debug.Log ("[analytics] onMiniCompleted " + iType);
		}

		public void onTutoCompleted (int iIdx)
		{
			Debug.Log ("[analytics] onTutoCompleted " + iIdx);
		}

		public void onVehiclesLevelUp (int iIdx)
		{
			Debug.Log ("[analytics] onVehiclesLevelUp " + iIdx);
		}
	}
}
