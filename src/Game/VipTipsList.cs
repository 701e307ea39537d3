/*
 * Lists the VIP abilities for one VIP level as grid rows, each with a small component that passes
 * its id back to the list when clicked. OnShow empties the grid, asks the VIP manager for the text
 * of abilities 1 to 22 at that level, adds a row for each non-empty text, then repositions the
 * grid. Every row gets the id -1 and a hidden button.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Game
{
	public class VipTipsInList : MonoBehaviour
	{
		public	int			m_cfgid;
		public	UISprite	m_Icon;
		public	UILabel		m_Info;
		public	VipTipsList	m_Parent;

		// Use this for initialization
		void Start( )
		{
		}
		
		// Update is called once per frame
		void Update( )
		{
		}

		public	void	OnClicked( )
		{
			// Nothing happens while m_Parent is unset; AddTipsToList sets it on every row it
			// creates.
			if ( m_Parent != null )
			{
				m_Parent.OnTipsClicked( m_cfgid );
			}
		}
	}


	public class VipTipsList : MonoBehaviour
	{
		public UIGrid	m_ListGridRoot;
		
		public GameObject	m_ListItemPrefab;
		
		// Use this for initialization
		void Start( )
		{
		}
		
		void Update( ) {}
		
		void OnDestroy( )
		{
		}
		
		void  InitData( )
		{
		}
		
		void  OnEnable( )
		{
		}
		
		void  OnDisable( )
		{
		}
		
		public	void	OnCloseClicked( )
		{
			gameObject.SetActive( false );
		}

		public	void	OnTipsClicked( int choiceType )
		{
		}

		public	void	OnShow( int vipLevel )
		{
			gameObject.SetActive( true );
			
			// NGUITools.Destroy takes each child off the grid at once, which is what lets this
			// loop end.
			while (m_ListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			m_ListGridRoot.transform.DetachChildren();
			
			// 清空Grid
			List<Transform> childList = m_ListGridRoot.GetChildList( false );
			childList.Clear( );
			// Indices run from 1 to 22 inclusive. Content equal to string.Empty skips that index,
			// so a level with fewer abilities gets fewer rows.
			for (int i = 1; i <= 22; i++)
			{
				string content = Game.vipmgr.GetAbilityContent(i, vipLevel);
				if (content != string.Empty)
				{
					AddTipsToList(content, "checked", false, -1);
				}
			}
			m_ListGridRoot.Reposition( );
		}
		
		/// <summary>
		/// Same row setup as TipsList but with VipTipsInList; the id becomes both the name suffix,
		/// e.g. "I_-1", and m_cfgid.
		/// </summary>
		void  AddTipsToList(string text, string icon, bool ClickAble, int choiceType )
		{
			GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
			item.name = "I_"+choiceType;
			item.transform.FindChild( "Info" ).GetComponent<UILabel>( ).text = text;
			item.transform.FindChild( "Icon" ).GetComponent<UISprite>( ).spriteName = icon;
			if (ClickAble)
			{
				item.transform.FindChild( "Button" ).GetComponent<UISprite>( ).gameObject.SetActive(true);
			}
			else
			{
				item.transform.FindChild( "Button" ).GetComponent<UISprite>( ).gameObject.SetActive(false);
			}
			var itemInList = item.transform.GetComponent<VipTipsInList>();
			itemInList.m_cfgid = choiceType;
			itemInList.m_Parent = this;
		}
	}
}
