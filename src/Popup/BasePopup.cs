using UnityEngine;
using DG.Tweening;
using BO.Global;

namespace Prj.Popup
{
	/// <summary>
	/// Base of every popup: slides in from STARTPOS and back out, then calls the popup's delegates.
	/// </summary>
	public class BasePopup : MonoBehaviour
	{
		public PopupMgr.OnDelegateShowCallBack ShowDelegate;
		public PopupMgr.OnDelegateShowCallBack HideDelegate;
		protected Transform m_Trans;

		// The popups set their delegates and park themselves inactive in OnSetPopupData.
		void Awake()
		{
			m_Trans = transform;
			OnSetPopupData();
			OnSetPopupButton();
		}

		/// <summary>
		/// Touches are taken again once the popup has arrived.
		/// </summary>
		public virtual void OnShowPopup(bool callback)
		{
			gameObject.SetActive(true);
			m_Trans.localPosition = DEFINE.STARTPOS;
			m_Trans.DOLocalMove(Vector3.zero, DEFINE.POPUP_TIME).OnComplete(() =>
			{
				GLOBAL.bTouch = true;
				if (ShowDelegate != null) ShowDelegate();
			});
		}

		/// <summary>
		/// The popup counts as closed at once, so a waiting popup can follow while this one leaves.
		/// </summary>
		public virtual void OnHidePopup(bool callback)
		{
			GLOBAL.bPopupShow = false;
			m_Trans.DOLocalMove(DEFINE.STARTPOS, DEFINE.POPUP_TIME).OnComplete(() =>
			{
				if (HideDelegate != null) HideDelegate();
			});
		}

		public virtual void OnHidePopupNow(bool callback)
		{
			GLOBAL.bPopupShow = false;
			if (HideDelegate != null) HideDelegate();
		}

		public virtual void OnUpdatePopup()
		{
		}

		public virtual void OnSetPopupData()
		{
		}

		public virtual void OnSetPopupButton()
		{
		}
	}
}
