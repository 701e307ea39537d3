/*
 * One material cell for a recipe. It shows the icon and the owned/needed count, in red NGUI color
 * markup when the player is short, and returns how many times the owned stock covers the
 * requirement.
 */
using UnityEngine;
namespace Game
{
	public class OnhookMaterial : MonoBehaviour {
		public UILabel m_Count;
		public UISprite m_Icon;
		[HideInInspector]
		public int m_ItemId = 0;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {

		}

		public int SetContent(int Materialid,int MaterialCount)
		{
			int rate = 0;
			ItemData itemData = Game.itemmgr.GetItemData(Materialid);
			// An unknown id returns 0 without showing or changing the cell.
			if (itemData == null)
			{
				return rate ;
			}
			
			string content = string.Empty;
			
			int count = Game.bag.GetItemCountByID(Materialid);
			// Owning 10 with 3 needed returns 3 and shows 10/3; owning 2 returns 0 and shows the
			// count in red. A MaterialCount of 0 takes this branch, and the division throws
			// DivideByZeroException.
			if (count >= MaterialCount)
			{
				if(count/MaterialCount > rate) 
				{
					rate = count/MaterialCount;
				}
				
				content = count + "/" + MaterialCount;
			}
			else
			{
				content = "[ff0000]" + count + "/" + MaterialCount + "[-]";
			}
			
			
			m_Icon.spriteName = itemData.icon;
			m_Count.text = content;
			m_ItemId = itemData.id;
			gameObject.SetActive(true);
			return rate;
		}

		public void SetHide(){
			gameObject.SetActive(false);
		}
		}
}
