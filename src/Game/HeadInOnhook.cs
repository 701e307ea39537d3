/*
 * One slot in the on-hook pet row, shown as a pet head, an add button or a lock depending on its
 * type. A click shows a notice for locked slots and otherwise raises OnAddHookPet to whoever
 * created the slot.
 */
using UnityEngine;

namespace Game
{
	public class HeadInOnhook : MonoBehaviour {
		public enum OnHookHeadType
		{
			ONHOOKHEAD_ADD = 0,
			ONHOOKHEAD_LOCK = 1,
			ONHOOKHEAD_HEAD = 2,
		};
		public UISprite m_head;
		public UISprite m_Add;
		public UISprite m_Lock;
		public int m_id;
		public OnHookHeadType m_type;
		public delegate void HeadInOnhookAddPetHandler(); // 声明一个 delegate 类型
		public event HeadInOnhookAddPetHandler OnAddHookPet; 
		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}

		public void ReSetPet(){
		
		}

		public void SetPet(OnHookHeadType type, string headstr = "", int id = 0){
			// All three sprites are hidden first, so exactly one of them stays visible for a known
			// type.
			m_Add.gameObject.SetActive (false);
			m_head.gameObject.SetActive (false);
			m_Lock.gameObject.SetActive (false);
			m_type = type;
			switch (m_type) {
			case OnHookHeadType.ONHOOKHEAD_ADD:
				m_Add.gameObject.SetActive (true);
				break;
			case OnHookHeadType.ONHOOKHEAD_HEAD:
				m_head.gameObject.SetActive (true);
				break;
			case OnHookHeadType.ONHOOKHEAD_LOCK:
				m_Lock.gameObject.SetActive (true);
				break;
			}
			// The head sprite name and id are written for every type; add and lock slots get an
			// empty name and id 0.
			m_head.spriteName = headstr;
			m_id = id;
		}

		public void OnClickhead()
		{
			if (m_type == OnHookHeadType.ONHOOKHEAD_LOCK) {
				string describe = "提升天赋可以解锁！";
				Global.GetMainUi().SendNotifyMessage(describe);
				return;
			}
			// Add and head slots raise the same event, so clicking an assigned pet also opens the
			// selector.
			if (OnAddHookPet != null) {
				OnAddHookPet ();
			}
		}
			
	}
}
