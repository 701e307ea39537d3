/*
 * Empty MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class PalaceRankInfo : MonoBehaviour {

    void Start () {
	
	}
	
	void Update () {
	
	}
}
