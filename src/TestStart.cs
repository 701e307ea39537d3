/*
 * Logs the time whenever the component's Awake, Start and OnDestroy callbacks run.
 */
using UnityEngine;

public class TestStart : MonoBehaviour
{
    void Awake()
    {
        Debug.Log("TestAwake ######"+Time.time);
    }


	// Use this for initialization
	void Start ()
    {
        Debug.Log("TestStart ######" + Time.time);
	}
	
    void OnDestroy()
    {
        Debug.Log("TestOnDestroy ######" + Time.time);
    }

};
