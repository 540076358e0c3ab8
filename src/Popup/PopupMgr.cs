using System.Collections.Generic;
using UnityEngine;
using BO.Global;
using BO.Manager;
using BO.util;

namespace Prj.Popup
{
	/// <summary>
	/// Singleton that shows one popup at a time and queues any further requests.
	/// </summary>
	public class PopupMgr : MonoBehaviour
	{
		public delegate void OnDelegateShowCallBack ();
		public GameObject goParent;
		public OnDelegateShowCallBack ShowDelegate;
		public OnDelegateShowCallBack HideDelegate;				

		public GameObject gBlocker;
		GameObject Popup;					//현재 팝업
		[HideInInspector]	public	int		m_iPopupCount;			// 현재 팝업 개수
		[HideInInspector]	public	int		m_iSlideCount;			// 슬라이드 팝업 개수

		/// <summary>
		/// Queue of requested popups, with no duplicates when added through AddWaitPopup.
		/// </summary>
		private List<DEFINE.POPUP> m_RevPopupList = new List<DEFINE.POPUP>();
		private List<DEFINE.POPUP> m_ActivePopup = new List<DEFINE.POPUP>();

		[HideInInspector]	public bool	m_bisWaiting;			// 대기중 Flag
		[HideInInspector]	public bool	m_bisWaitingSlide;		// 대기중 슬라이드 Flag

		public static PopupMgr Inst = null;

		public DEFINE.POPUP curIdx;

		// Use this for initialization
		void Awake ()
		{
			Debug.Log ("PopupMgr Init");
			gBlocker.SetActive (false);
			Inst = this;
			m_iPopupCount = 0;
		}
		
		// Update is called once per frame
		void Update ()
		{
			ShowWaitPopup ();
		}

		/// <summary>
		/// 팝업을 화면에 표시한다.
		/// </summary>
		/// <param name="popupIdx">Popup name.</param>
		public void ShowPopup (DEFINE.POPUP popupIdx, bool callback = false)
		{
			// Requests made during a tutorial are dropped, not queued.
			if (GLOBAL.bTuto)
				return;
			string sName = DEFINE.POPUP_NAME [(int)popupIdx];
			// 팝업이 활성화 중인지 아닌지 체크
			if (!GLOBAL.bPopupShow) {
				SoundMgr.Inst.PlaySFX (SOUND.POPUP_OPEN);
				GLOBAL.bPopupShow = true;
				gBlocker.SetActive (true);
				m_iPopupCount++;
				// 팝업 인스턴스를 획득한다.
				this.Popup = Utils.LoadPopupPrefab (goParent, sName);
				// 팝업을 보여준다.
				this.Popup.GetComponent<BasePopup> ().OnShowPopup (false);
				// 활성화 팝업 리스트 중에 저장 ( 삭제시 목록에서 삭제 )
				m_ActivePopup.Add (popupIdx);
				curIdx = popupIdx;
				// A popup that is shown directly is also taken off the waiting list so it will not
				// appear twice.
				if (m_RevPopupList.Contains (popupIdx)) {
					m_RevPopupList.Remove (popupIdx);
				}

			} else {
				//하나의 박스가 띄워져 있다면 맨 마지막 리스트에 이전 박스를 추가한다. 현재 박스는 종료된후에 보여준다.
				AddWaitPopup (popupIdx);
			}
		}

		/// <summary>
		/// 팝업 나감.
		/// 팝업을 숨기는 경우 매개변수로 숨길 팝업의 이름을 넘겨주어야 한다.
		/// </summary>
		/// <param name="popupIdx">Popup name.</param>
		public void HidePopup (DEFINE.POPUP popupIdx, bool callback = false)
		{
			// Hides the one stored Popup object even when popupIdx names a different entry, as
			// long as that entry is active.
			if (m_ActivePopup.Contains (popupIdx)) {
				SoundMgr.Inst.PlaySFX (SOUND.POPUP_CLOSE);
				m_iPopupCount--;
				// 팝업을 숨긴다. 이 때 이 팝업은 비활성화 중인 팝업정보가 된다.
				this.Popup.GetComponent<BasePopup> ().OnHidePopup (callback);
				// 팝업 리스트 중에서 현재 숨기는 팝업을 삭제한다.
				m_ActivePopup.Remove (popupIdx);
				// 현재 팝업이 숨겨지므로 블로커 또한 숨긴다.
				gBlocker.SetActive (false);

			} else {
			}
		}

		/// <summary>
		/// 팝업 나감.
		/// </summary>
		public void HidePopup (bool callback = false)
		{
			//팝업 카운트에 숨어있는 데이터가 남아 있는 경우 팝업을 닫는다.
			if (m_ActivePopup.Count > 0) {
				//팝업 리스트에서 맨 앞의 데이터를 빼 온다.
				DEFINE.POPUP popupIdx = m_ActivePopup [0];
				m_iPopupCount--;
				// 팝업을 숨긴다. 이 때 이 팝업은 비활성화 중인 팝업정보가 된다.
				try {
					this.Popup.GetComponent<BasePopup> ().OnHidePopup (callback);
				} catch (System.NullReferenceException e) {
					Debug.Log ("BasePopup not found : "+e);
				}
				// 팝업 리스트 중에서 현재 숨기는 팝업을 삭제한다.
				m_ActivePopup.Remove (popupIdx);
				// 현재 팝업이 숨겨지므로 블로커 또한 숨긴다.
				gBlocker.SetActive (false);
				
				
			} else {
				//현재 열려있는 팝업이 없음.
			}
		}

		/// <summary>
		/// 팝업 나감.
		/// </summary>
		public void HidePopupNow (bool callback = false)
		{
			//팝업 카운트에 숨어있는 데이터가 남아 있는 경우 팝업을 닫는다.
			if (m_ActivePopup.Count > 0) {
				//팝업 리스트에서 맨 앞의 데이터를 빼 온다.
				DEFINE.POPUP popupIdx = m_ActivePopup [0];
				m_iPopupCount--;
				// 팝업을 숨긴다. 이 때 이 팝업은 비활성화 중인 팝업정보가 된다.
				this.Popup.GetComponent<BasePopup> ().OnHidePopupNow (callback);
				// 팝업 리스트 중에서 현재 숨기는 팝업을 삭제한다.
				m_ActivePopup.Remove (popupIdx);
				// 현재 팝업이 숨겨지므로 블로커 또한 숨긴다.
				gBlocker.SetActive (false);
				
				
			} else {
				//현재 열려있는 팝업이 없음.
			}
		}

		/// <summary>
		/// 팝업이 나가기 전까지 대기하고 있는 팝업을 등록한다.
		/// </summary>
		/// <param name="popupIdx">Popup name.</param>
		public void AddWaitPopup (DEFINE.POPUP popupIdx)
		{
			// Duplicate requests are ignored, so each popup waits at most once.
			if (m_RevPopupList.Contains (popupIdx)) {
				return;
			}
			
			if (m_ActivePopup.Count > 0) {
				m_bisWaiting = true;
			} else {
				m_bisWaiting = false;
			}
			m_RevPopupList.Add (popupIdx);
		}

		/// <summary>
		/// 팝업이 나가기 전까지 대기하고 있는 팝업을 리스트 맨 앞에 등록시킨다
		/// </summary>
		/// <param name="popupIdx">Popup name.</param>
		public void InsertWaitPopup (DEFINE.POPUP popupIdx)
		{
			if (m_ActivePopup.Count > 0) {
				m_bisWaiting = true;
			} else {
				m_bisWaiting = false;
			}
			// Jumps the queue, with no duplicate check, unlike AddWaitPopup.
			m_RevPopupList.Insert (0, popupIdx);
		}

		/// <summary>
		/// 대기중인 팝업을 화면에 표시한다.
		/// </summary>
		public void ShowWaitPopup ()
		{
			//현재 대기 중인 팝업이 있는지 체크한다. ( 만약에 닫기 동작이 끝났을 경우 이벤트를 호출 할 수 없으므로  Update() 함수에서 직접 체크한다.)
			if (m_RevPopupList.Count > 0) {
				if(!GLOBAL.bPopupShow)
				{
					m_bisWaiting = true;

					DEFINE.POPUP popupIdx = m_RevPopupList [0];
					ShowPopup(popupIdx, true);
				}
			} 
		}
	}
}
