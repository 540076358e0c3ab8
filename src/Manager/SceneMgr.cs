using UnityEngine;
using UnityEngine.SceneManagement;
using BO.Global;

namespace BO.Manager
{
	/// <summary>
	/// Changes scenes; lives on the persistent Managers object.
	/// </summary>
	public class SceneMgr : MonoBehaviour
	{
		public static SceneMgr Inst;

		void Awake ()
		{
			Inst = this;
			DontDestroyOnLoad (gameObject);
		}

		public void ChangeScene (DEFINE.SCENE s)
		{
			// A popup or panel may still be open when the scene changes.
			GLOBAL.bPopupShow = false;
			GLOBAL.bSlideShow = false;
			SceneManager.LoadScene (s.ToString ());
		}
	}
}
