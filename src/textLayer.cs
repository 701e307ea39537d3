using UnityEngine;

public class textLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // This renderer is put in the ForeGround sorting layer once, at start.
        gameObject.GetComponent<Renderer>().sortingLayerName = "ForeGround"; 
	}
}
