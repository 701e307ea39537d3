/*
 * Receives string callbacks for login, payment, quit and logout and routes each one to whichever
 * scene manager is present. That is either the LoginSceneManager on the object tagged
 * LoginUiManager or the MainSceneManager on the main camera.
 */
using UnityEngine;

namespace Game
{  
	public class JCCMethod : MonoBehaviour
	{	 
		public JCCMethod()
		{
		 
		}

		public void JCC_OnLoginReply( string key )
		{ 
			GameObject go = GameObject.FindGameObjectWithTag("LoginUiManager");
			LoginSceneManager ls = go.GetComponent<LoginSceneManager>();
			if(ls != null)
			{	
				ls.JCC_OnLoginReply( key );
			}else
			{
				Debug.LogError("JCC_OnLoginReply loginSceneManager is null !");
			}
		}

		public void JCC_OnLoginFailedReply( string msg )
		{
			GameObject go = GameObject.FindGameObjectWithTag("LoginUiManager");
			LoginSceneManager ls = go.GetComponent<LoginSceneManager>();
			if (ls != null)
			{
				// The failure message is not passed on.
				ls.JCC_OnLoginFailedReply();
			}else
			{
				Debug.LogError("JCC_OnLoginFailedReply loginSceneManager is null !");
			}
		}
		
		/// <summary>
		/// The payment callbacks ignore their message argument.
		/// </summary>
		public void JCC_PaySucceed( string msg )
		{
			CommonDefine.JCC_PaySucceed();
		}
	     
		public void JCC_PayFailed( string msg )
		{
			CommonDefine.JCC_PayFailed();
		}

		public void JCC_OnQuitGame( string msg )
		{
			// Quit goes to the main scene manager first and falls back to the login scene. Logout
			// below checks in the opposite order.
			MainSceneManager go = Camera.main.GetComponent<MainSceneManager>();
			if(go != null)
			{
				go.JCC_OnQuitGame( msg );
			}else
			{
				GameObject mgo = GameObject.FindGameObjectWithTag("LoginUiManager");
				LoginSceneManager ls = mgo.GetComponent<LoginSceneManager>();
				if (ls != null)
				{
					ls.JCC_OnQuitGame( msg );
				}else
				{
					Debug.LogError("JCC_OnQuitGame MainSceneManager is null !");
				}
			}
		}

		public void JCC_OnLogoutReplay( string msg )
		{
            GameObject mgo = GameObject.FindGameObjectWithTag("LoginUiManager");
			// Logout is routed to the login scene when its tagged object exists, and otherwise to
			// the main camera's manager.
			if( mgo != null )
			{
				LoginSceneManager ls = mgo.GetComponent<LoginSceneManager>();
				ls.OnLogoutReply( msg );
			}else
			{
				MainSceneManager go = Camera.main.GetComponent<MainSceneManager>();
				if(go != null)
				{
					go.OnLogoutReply( msg );
				}else
				{				
				Debug.LogError("JCC_OnLogoutReplay loginSceneManager is null !");
				}
			}
		}

	}
}
