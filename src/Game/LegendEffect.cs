/*
 * Light-frame effect with four sprites. Start gives all four the same tint, and OnEnable restarts
 * the position and alpha tweens on frames 1 and 3 only. Frames 2 and 4 restart only when
 * ResetLight2 or ResetLight4 is called. Each ResetLight method rewinds its frame's two tweens to
 * the beginning and plays them forward.
 */
namespace Game
{
    using UnityEngine;

    public class LegendEffect : MonoBehaviour
    {
        public UISprite m_LightFrame1;
        public UISprite m_LightFrame2;
        public UISprite m_LightFrame3;
        public UISprite m_LightFrame4;

        void Start ()
        {
            // The tint is set once in Start, so later enables do not reapply it.
            m_LightFrame1.color = new Color(0.92f, 1.0f, 0.64f, 1f);
            m_LightFrame2.color = new Color(0.92f, 1.0f, 0.64f, 1f);
            m_LightFrame3.color = new Color(0.92f, 1.0f, 0.64f, 1f);
            m_LightFrame4.color = new Color(0.92f, 1.0f, 0.64f, 1f);
        }

        void OnEnable()
        {
            ResetLight1();
            ResetLight3();
        }

        void OnDisable()
        {

        }

        public void ResetLight1()
        {
            // Each frame's object must carry both a TweenPosition and a TweenAlpha, because the
            // GetComponent results are used without null checks.
            TweenPosition tw1 = m_LightFrame1.gameObject.GetComponent<TweenPosition>();
            // Rewinding before Play makes the tween start from its first value every time, instead
            // of continuing from where it stopped.
            tw1.ResetToBeginning();
            tw1.Play(true);

            TweenAlpha ta = m_LightFrame1.gameObject.GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.Play(true);
        }

        public void ResetLight2()
        {
            TweenPosition tw2 = m_LightFrame2.gameObject.GetComponent<TweenPosition>();
            tw2.ResetToBeginning();
            tw2.Play(true);
            
            TweenAlpha ta = m_LightFrame2.gameObject.GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.Play(true);
        }

        public void ResetLight3()
        {
            TweenPosition tw3 = m_LightFrame3.gameObject.GetComponent<TweenPosition>();
            tw3.ResetToBeginning();
            tw3.Play(true);
            
            TweenAlpha ta = m_LightFrame3.gameObject.GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.Play(true);
        }

        public void ResetLight4()
        {
            TweenPosition tw4 = m_LightFrame4.gameObject.GetComponent<TweenPosition>();
            tw4.ResetToBeginning();
            tw4.Play(true);
            
            TweenAlpha ta = m_LightFrame4.gameObject.GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.Play(true);
        }

	    void Update ()
	    {
	    
	    }
    }
}
