/*
 * One soul entry in a SoulSelectList. A click on an unlocked entry is passed to the parent list,
 * while a locked entry posts a notice and calls the check mark's click handler once more to flip
 * it again. The head icon tap only posts a fixed notice.
 */
using UnityEngine;

namespace Game
{
	public class SoulInSelectedList : MonoBehaviour
	{
		public ulong m_Guid;
		public int m_cfgId;
		public UIToggle m_CheckMark;
		public UISprite m_CheckBackground;
		public SoulSelectList m_Parent;
		public SoulSelectList.SelectType m_curType;
		public bool m_unlocked;
		
		void Start()
		{	
			
		}
		
		// Update is called once per frame
		void Update()
		{

		}
		
		public void OnClicked()
		{
			if (!m_unlocked)
			{
				Global.GetMainUi().SendNotifyMessage("需要先解锁对应的魂石才能使用！");
				// The parent is not told about locked entries.
				m_CheckMark.OnClick();
				return;
			}
			m_Parent.OnSoulInSelectListClicked(this);
		}
		
		public void OnHeadIconClicked()
		{
			Global.GetMainUi().SendNotifyMessage("尽请期待，亲！");
		}

	}

}
