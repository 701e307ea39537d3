using UnityEngine;

public class LongLive : MonoBehaviour 
{
    void Awake()
    {
        // Survives every scene load; a scene holding another copy adds a duplicate.
        DontDestroyOnLoad(gameObject);
    }
    
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

}
