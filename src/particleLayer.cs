/*
 * On start, moves this particle system's renderer to the "ForeGround" sorting layer.
 */
using UnityEngine;

public class particleLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
        ParticleSystem particle = GetComponent<ParticleSystem>();

        particle.GetComponent<Renderer>().sortingLayerName = "ForeGround";        	
	}
}
