/*
 * Enabling the panel opens the main UI's friends view, and disabling it closes all UI panels.
 */
using UnityEngine;

namespace Game
{
	public class SocialInfo : MonoBehaviour 
	{
		void Start()
		{	
			
		}
		
		// Update is called once per frame
		void Update()
		{

		}
		
		void OnEnable()
		{
			Global.GetMainUi().OnFriendsClicked();
		}
		
		void OnDisable()
		{
			Global.GetUiManager().CloseAllUi(UI_NAME.UI_NAME_MAX);
		}
	}

}
