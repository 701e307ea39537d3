/*
 * Plays a cloud's close and open animation clips and raises events for listeners. m_Opened starts
 * true, so Close plays once and Open plays only after a Close, and repeated calls do nothing.
 * OnCloudClosed and OnCloudOpened only raise their events and never change m_Opened.
 */
using UnityEngine;
using Game;

public class Cloud : MonoBehaviour
{
    public delegate void CloudNotifyer();
    public event CloudNotifyer onCloudOpened;
    public event CloudNotifyer onCloudClosed;

    private Animator m_Animator;
    private bool m_Opened = true;

    void Awake()
    {
        m_Animator = GetComponent<Animator>();
    }

    void Start()
    {

    }

    void Update()
    {
    }

    public void Close()
    {
        if (m_Opened == true)
        {
            m_Animator.Play("CloudClose");
            m_Opened = false;
        }
    }

    public void Open()
    {
        if (m_Opened == false)
        {
            m_Animator.Play("CloudOpen");
            m_Opened = true;
        }
    }

    public void OnCloudClosed()
    {
        if (onCloudClosed != null)
            onCloudClosed();
    }

    public void OnCloudOpened()
    {
        if (onCloudOpened != null)
            onCloudOpened();
    }
}
