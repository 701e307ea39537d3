/*
 * Holds objects set in the inspector and, when m_Presist is set, keeps its own GameObject alive
 * across scene loads.
 */
using UnityEngine;


public class PreLoadList:MonoBehaviour
{
    public bool m_Presist;
    public GameObject[] m_Objects;

    void Awake()
    {
        if(m_Presist)
        {
            DontDestroyOnLoad(gameObject); 
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
