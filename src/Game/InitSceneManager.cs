/*
 * Scene behaviour whose only action, GoLogin, loads the Login scene.
 */
using UnityEngine;

namespace Game
{
public class InitSceneManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GoLogin()
    {
        Application.LoadLevel("Login");
    }

}
}
