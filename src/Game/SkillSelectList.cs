using UnityEngine;


namespace Game
{
	public class SkillSelectList : MonoBehaviour 
	{
	public UILabel m_SkillBuildTitle;
	public UIGrid m_ListGridRoot;
	public GameObject m_ListItemPrefab;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
		
		void OnDestroy()
		{
	
	    }

		void OnEnable()
		{
		
		}
		
		void OnDisable()
		{

		}
		
		public void OnClickCancel()
		{
			
		}
	}
	
}
