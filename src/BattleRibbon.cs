/*
 * Toggles a battle menu ribbon between expanded and shrunk by playing one of two legacy Animation
 * clips on each click. It snaps back to the collapsed start pose whenever the object is disabled.
 */
using UnityEngine;

public class BattleRibbon : MonoBehaviour 
{
    private bool m_Expanded = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDisable()
    {
        // Rewind, Play, Sample then Stop applies the expand clip's first frame at once, so a
        // disabled ribbon is left in that pose and the next click starts from it.
        GetComponent<Animation>().Rewind("BattleButtonExpand");
        GetComponent<Animation>().Play("BattleButtonExpand");
        GetComponent<Animation>().Sample();
        GetComponent<Animation>().Stop("BattleButtonExpand");
        m_Expanded = false;	
    }

    public void OnMenuClicke()
    {
        if (!m_Expanded)
        {
            // The same reset sequence, followed by a real Play, restarts the clip from frame zero
            // even if it was still running.
            GetComponent<Animation>().Rewind("BattleButtonExpand");
            GetComponent<Animation>().Play("BattleButtonExpand");
            GetComponent<Animation>().Sample();
            GetComponent<Animation>().Stop("BattleButtonExpand");
            GetComponent<Animation>().Play("BattleButtonExpand");
        }
        else
        {
            GetComponent<Animation>().Rewind("BattleButtonShirink");
            GetComponent<Animation>().Play("BattleButtonShirink");
            GetComponent<Animation>().Sample();
            GetComponent<Animation>().Stop("BattleButtonShirink");
            GetComponent<Animation>().Play("BattleButtonShirink");
        }
        // The flag flips after the clip starts, so clicks alternate expand, shrink, expand.
        m_Expanded = !m_Expanded;
    }
}
