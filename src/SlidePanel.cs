/*
 * Slides a panel open or closed with its TweenPosition and swaps the expand and shrink buttons. A
 * click hides the pressed button, starts the tween and sets m_Tweening. Update shows the opposite
 * button 0.5 seconds later and clears the flag. Clicks made during that window are ignored.
 */
using UnityEngine;


public class SlidePanel : MonoBehaviour {
	private TweenPosition  m_Tweener;
	public GameObject m_Expand;
	public GameObject m_Shrink;
    
	private float m_StartTime;
	private bool m_Tweening = false;
	private bool m_Expanded = false;

	void Awake () {
		m_Tweener = GetComponent<TweenPosition>();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The 0.5-second wait is fixed here and is not read from the tween.
		if(m_Tweening && Time.time - m_StartTime > 0.5f)
		{
			m_Tweening = false;
			// m_Expanded records the last direction, so after opening the shrink button appears
			// and after closing the expand button does.
			if(m_Expanded)
			{
				if(m_Shrink != null)
				{
					m_Shrink.gameObject.SetActive(true);
				}
			}else{
				if(m_Expand != null)
				{
					m_Expand.gameObject.SetActive(true);
				}
			}
		}
	}

	public void OnExpandClicked()
	{
		if(m_Tweening)
			return;
		m_Tweener.PlayForward();
		m_StartTime = Time.time;
		m_Tweening = true;
		m_Expanded = true;
		if(m_Expand != null)
		{
			m_Expand.gameObject.SetActive(false);
		}
	}
    public void OnUnExpandClicked()
    {
		if(m_Tweening)
			return;
		m_Tweener.PlayReverse();
		m_StartTime = Time.time;
		m_Tweening = true;
        
		m_Expanded = false;
		if(m_Shrink != null)
		{
			m_Shrink.gameObject.SetActive(false);
		}
    }
}
