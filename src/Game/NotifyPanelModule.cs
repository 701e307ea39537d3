/*
 * Popup announcing a newly opened game module. SetModule marks the matching entry among
 * m_ModuleList's children as opened and shows that module's info text. Close clicks are ignored
 * until two seconds after the panel is enabled.
 */
using System;
using UnityEngine;

namespace Game
{
	public class NotifyPanelModule : MonoBehaviour
	{
		public delegate void ClickCallBack(GameObject dialog);
		private ClickCallBack m_OnClicked = null;

        public UILabel m_ClickIcon;

		public GameObject m_ModuleList;

		private string m_Sound;

		/// <summary>
		/// -1 means the panel has not been enabled yet; OnEnable replaces it with the current time.
		/// </summary>
		private float m_TimeSinceOpen = -1.0f;

		void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
		}
		// Update is called once per frame
		void Update()
		{
		}
		void OnEnable()
		{
			if (!string.IsNullOrEmpty(m_Sound))
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound);
				m_Sound = string.Empty;
			}

			Global.GetMainUi().m_MuteNotify = true;
			m_TimeSinceOpen = Time.time;
		}
		//////////////////////////////////////////////////////////////////////////
		public void RegistClickCallBack(ClickCallBack call)
		{
			m_OnClicked = call;
		}
		public void UnRegistClickCallBack()
		{
			m_OnClicked = null;
		}

		void OnDisable()
		{
			Global.GetMainUi().m_MuteNotify = false;
		}

        public void SetModule(ModuleOpener.ModuleNameOfGame m)
        {
            m_Sound = "UI_OK";
            int nCount = m_ModuleList.transform.childCount;
            for (int i = 0; i < nCount; ++i)
            {
                GameObject go = m_ModuleList.transform.GetChild(i).gameObject;
                ModuleInList module = go.GetComponent<ModuleInList>();
                // Every child must carry a ModuleInList. Only the entry whose m_Module equals m is
                // set opened; all others are set closed.
                module.SetOpened(module.m_Module == m);
            }

            String str = Game.player.m_ModuleOpener.GetInfo(m);
            m_ClickIcon.text = "[b]" + str + "[/b]";
        }

		public void OnCloseClicked()
		{
			// Example: enabled at time 10.0, so clicks before 12.0 return early. Before the first
			// OnEnable, every click is ignored.
			if (m_TimeSinceOpen == -1.0f || Time.time < m_TimeSinceOpen + 2.0f)
			{
				return;
			}

			UiManager uimgr = Global.GetUiManager();
			uimgr.CloseNotify(gameObject);

			if (m_OnClicked != null)
			{
				m_OnClicked(gameObject);
			}
		}
	}
}
