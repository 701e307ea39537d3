/*
 * Shows a list of system notices and the content of one chosen notice, switching between a list
 * panel and a content panel. Notices arrive through OnShowNotice(SystemNoticeData), are kept in
 * m_NoticeList and each gets a list row. Clicking a row's SystemNoticeItem calls OnNoticeClicked,
 * which opens the content view for that id. OnContentBack rebuilds the list from m_NoticeList and
 * switches back. Icons are loaded synchronously from the sprite bundle and wrapped in sprites.
 */
using Beltefen;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Game
{

    public class SystemNotice : MonoBehaviour
    {
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        public UIPanel m_ContentPanel;
        public UIPanel m_ListPanel;
        public UILabel m_ContentTitle;
        public UITextList m_Textlist;
        public UILabel m_Content1;
        public UILabel m_Content2;
        //---20160427---
        public UILabel m_ContentHeadTitle;
        public UILabel m_ContentHeadSubTitle;
        public UI2DSprite m_ContentHeadIcon;
        //-------------

        private int m_CurNoticeId;
        /// <summary>
        /// Values 0 to 7 follow the order of the notice fields, from the id to the open switch.
        /// </summary>
        public enum eNoticeStruct
        {
            eNoticeId = 0,
            eNoticeIcon,
            eNoticeTitle,
            eNoticeSubTitle,
            eNoticeDate,
            eNoticeContent1,
            eNoticeContent2,
            eSwitch,	// 是否开启
        }

        /// <summary>
        /// Every notice received so far, closed ones included, since only RefreshNoticeList filters
        /// by open_flag. Cleared on destroy.
        /// </summary>
        private List<SystemNoticeData> m_NoticeList = new List<SystemNoticeData>();

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnDestroy()
        {
            m_NoticeList.Clear();
        }

        private void InitData()
        {
        }

        void OnEnable()
        {
            // Plays the notify sound every time the panel is enabled, not only the first time.
            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_notify");
        }

        void OnDisable()
        {

        }

        public void OnCloseClicked()
        {
            UiManager uimgr = Global.GetUiManager();
            // Closed as a notify window through the UI manager rather than by panel name.
            uimgr.CloseNotify(this.gameObject);
        }

        public void OnContentBack()
        {
            RefreshNoticeList();
        }

        private void RefreshNoticeList()
        {
            // The loop ends only because each destroyed child leaves the grid's transform at once,
            // which lowers childCount.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> childData = m_ListGridRoot.GetChildList();
            childData.Clear();

            m_ContentPanel.gameObject.SetActive(false);
            m_ListPanel.gameObject.SetActive(true);
            for (int i = 0; i < m_NoticeList.Count; ++i)
            {
                // Notices with open_flag 0 or below get no row on refresh.
                if (m_NoticeList[i].open_flag <= 0) continue;
                AddNoticeToList(m_NoticeList[i]);
            }
            // Reposition lays out the rows once all of them have been added.
            m_ListGridRoot.Reposition();
        }

        private void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
        {
            // Expects param to be a LoadAssetParamGo whose spriteRender carries a UI2DSprite. On
            // failure that sprite is cleared.
            LoadAssetParamGo paramGo = param as LoadAssetParamGo;
            UI2DSprite icon = paramGo.spriteRender.GetComponent<UI2DSprite>();
            if (success)
            {
                Texture2D tmpTexture = asset as Texture2D;
                // The sprite covers the whole texture with its pivot at the center. For a 128 by
                // 64 texture the rect is 0, 0, 128, 64.
                Sprite tmpSprite = Sprite.Create(tmpTexture, new Rect(0, 0, tmpTexture.width, tmpTexture.height), new Vector2(0.5f, 0.5f));
                icon.sprite2D = tmpSprite;
            }
            else
            {
                icon.sprite2D = null;
            }
        }

		//---------------------------------------
		//读取内容，显示header
		//---------------------------------------
		private void LoaderCallback2(bool success, LoadAssetParamBase param, UnityEngine.Object asset){
			if (success)
			{
				Texture2D tmpTexture = asset as Texture2D;
				Sprite tmpSprite = Sprite.Create(tmpTexture, new Rect(0, 0, tmpTexture.width, tmpTexture.height), new Vector2(0.5f, 0.5f));
				m_ContentHeadIcon.sprite2D = tmpSprite;
            }
            else
            {
				m_ContentHeadIcon.sprite2D = null;
            }
		}

        private void AddNoticeToList(SystemNoticeData instance)
        {
            // Each row is named I_ plus the notice id, so id 12 gives I_12.
            GameObject obj = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            obj.name = "I_" + instance.id.ToString();
			obj.transform.FindChild("ContentTitle").GetComponent<UILabel>().text = "[b]" + instance.title + "[/b]";
			obj.transform.FindChild("Content").GetComponent<UILabel>().text = "[b]" + instance.sub_title + "[/b]";
            //读取Icon
            string abName;
			Texture2D asset = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(instance.icon, "sprite", out abName);
			// The icon named by the notice is loaded synchronously from the sprite bundle and
			// turned into a sprite covering the full texture.
			Sprite tmpSprite = Sprite.Create(asset, new Rect(0, 0, asset.width, asset.height), new Vector2(0.5f, 0.5f));
			obj.transform.FindChild("Icon").GetComponent<UI2DSprite>().sprite2D = tmpSprite;

            SystemNoticeItem itemInfo = obj.transform.GetComponent<SystemNoticeItem>();
            // The row keeps the id and this panel so its click can call OnNoticeClicked.
            itemInfo.m_NoticeId = instance.id;
            itemInfo.m_Parent = this;
        }

        public void OnShowNotice(SystemNoticeData instance)
        {
            // A row is added even for a notice whose open_flag is 0 or less. Only a later refresh
            // drops it.
            m_NoticeList.Add(instance);
            AddNoticeToList(instance);
        }

        public void OnNoticeClicked(int noticeId)
        {
            m_CurNoticeId = noticeId;
            m_ContentPanel.gameObject.SetActive(true);
            m_ListPanel.gameObject.SetActive(false);
            // Calls the id overload, which repeats the panel switch.
            OnShowNotice(m_CurNoticeId);
        }

        public void OnShowNotice(int noticeId)
        {
			// Earlier content is cleared first. If no notice matches the id, the content panel
			// stays open with an empty text list and the previous header.
			m_Textlist.Clear();
            m_ContentPanel.gameObject.SetActive(true);
            m_ListPanel.gameObject.SetActive(false);
            for (int i = 0; i < m_NoticeList.Count; ++i)
            {
                // Only the first notice with a matching id is shown.
                if (m_NoticeList[i].id == noticeId)
                {
                    string abName;
                    Texture2D asset = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(m_NoticeList[i].icon, "sprite", out abName);
                    Sprite tmpSprite = Sprite.Create(asset, new Rect(0, 0, asset.width, asset.height), new Vector2(0.5f, 0.5f));
                    m_ContentHeadIcon.sprite2D = tmpSprite;
					
					m_ContentHeadTitle.text = "[b]" + m_NoticeList[i].title + "[/b]";
					m_ContentHeadSubTitle.text = "[b]" + m_NoticeList[i].sub_title + "[/b]";
                    // The date goes into the content title label.
                    m_ContentTitle.text = m_NoticeList[i].date;
					// content1 is split on | with empty pieces dropped, and each piece becomes one
					// line. For example, a|b||c| gives three lines: a, b and c.
					string[] tmpbuffer = m_NoticeList[i].content1.Split(new string[]{"|"}, StringSplitOptions.RemoveEmptyEntries);
					for(int j=0; j<tmpbuffer.Length;j++){
						m_Textlist.Add(tmpbuffer[j]);
					}
                    break;
                }
            }
        }

        /// <summary>
        /// Hides the header labels, both content labels and the text list, but not the header icon.
        /// </summary>
        private void HideContent()
        {
			m_ContentHeadTitle.gameObject.SetActive(false);
			m_ContentHeadSubTitle.gameObject.SetActive(false);
            m_ContentTitle.gameObject.SetActive(false);
            m_Content1.gameObject.SetActive(false);
            m_Content2.gameObject.SetActive(false);
			m_Textlist.gameObject.SetActive(false);
        }
    }
}
