/*
 * One talent cell in a talent tree. SetTalent stores the talent id and icon and grays the icon
 * when the talent is inactive. Clicks forward the stored id to the owning TalentTree, and the
 * selection marker is hidden each time the cell is enabled.
 */
using UnityEngine;

namespace Game
{
	public class TalentData : MonoBehaviour
	{
		public int m_talentid;
		public int m_groupid;

		public UILabel m_Points;
		public TalentTree m_parent;

		public UISprite m_Select;
		public UISprite m_Icon;
		//////////////////////////////////////////////////////////////////////////
		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}
		//////////////////////////////////////////////////////////////////////////
		void OnEnable()
		{
			m_Select.gameObject.SetActive(false);
		}

		void OnDestroy()
		{
		}

		public void OnClick()
		{
			m_parent.OnTalentClick(m_talentid);
		}

		public void SetTalent(St_PlayerTalentData Ta_data, bool bactive)
		{
			// Overwrites the id, so OnClick reports the id from the latest SetTalent call.
			this.m_talentid = Ta_data.m_ID;
			m_Icon.spriteName = Ta_data.m_Icon;
			if (!bactive)
			{
				m_Icon.SetGray();
			}
			else
			{
				// Setting white undoes an earlier SetGray when the cell is reused for an active
				// talent.
				m_Icon.color = Color.white;
			}
			//////////////////////////////////////////////////////////////////////////
		}
		//////////////////////////////////////////////////////////////////////////
	}
}
