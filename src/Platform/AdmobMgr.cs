// Stand-in for the rewarded-ad service: there is no ad network, so every ad counts as watched to the end at once.
using UnityEngine;
using BO.Global;
using BO.util;
using Prj.Popup;

namespace Prj.Platform
{
	/// <summary>
	/// Rewarded ads; lives on the persistent Managers object.
	/// </summary>
	public class AdmobMgr : MonoBehaviour
	{
		public static AdmobMgr Inst;

		void Awake ()
		{
			Inst = this;
			DontDestroyOnLoad (gameObject);
		}

		/// <summary>
		/// Shows the ad, then pays through callback, or without one through the popup that asked.
		/// </summary>
		public void showReward (System.Action callback, DEFINE.AD type)
		{
			Debug.Log ("[ad] " + type);
			if (callback != null)
			{
				callback ();
				return;
			}
			switch (type)
			{
			case DEFINE.AD.AD_LOGIN:
				Utils.LoadPopupPrefab (PopupMgr.Inst.goParent, "PopupLogin").GetComponent<PopupLogin> ().GetReward ();
				break;
			case DEFINE.AD.AD_MINI:
				Utils.LoadPopupPrefab (PopupMgr.Inst.goParent, "PopupMiniResult").GetComponent<PopupMiniResult> ().GetReward ();
				break;
			}
		}
	}
}
