/*
 * Animates a dropped chest through three timed phases. It waits, then plays a sound and reveals
 * the box. After 3 more seconds it flies toward the target and shrinks until it is destroyed.
 * SetDestination must run before the first wait ends, because it sets the target, adds the stagger
 * delay and picks the chest sprite.
 */
using System;
using UnityEngine;

public class DropBox : MonoBehaviour
{
    public GameObject m_Box;

    public SpriteRenderer m_SpriteRender;

    public Sprite[] m_Chesets;

    private Vector3 m_Destination;

    /// <summary>
    /// 0 is the initial wait, 1 is the 3-second hold with the box visible, 2 is the fly and shrink.
    /// </summary>
    private int m_Phase = 0;

    /// <summary>
    /// Starts at 1 second; SetDestination adds its delay. Phase 1 then reuses the field for the
    /// 3-second hold.
    /// </summary>
    private float m_Time = 1.0f;

    private Vector3 m_vec2LastDistance = Vector3.zero;
    private float m_ScaleFactor = 1.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        if (m_Phase == 0)
        {
            m_Time -= Time.deltaTime;

            if (m_Time <= 0)
            {
                // The sound and the reveal happen once, on the frame the wait runs out.
                DarkTonic.MasterAudio.MasterAudio.PlaySound("Battle_EquipmentFlippy", 1, null, 0, null);

                m_Box.gameObject.SetActive(true);
                m_Time = 3.0f;
                m_Phase = 1;
            }
        }
        else if (m_Phase == 1)
        {
            m_Time -= Time.deltaTime;

            if (m_Time <= 0)
            {
                m_Phase = 2;
            }
        }
        else if (m_Phase == 2)
        {
            Vector3 localPosition = base.transform.localPosition;
            Vector3 vec2NowDistance = localPosition;
            vec2NowDistance = m_Destination;
            Vector3 vec2Distance = vec2NowDistance - localPosition;
            // Destroyed within 0.3 units of the target, or once the direction reverses against the
            // last frame's direction (x and y only, through Vector2.Dot).
            if (vec2Distance.magnitude <= 0.3 || Vector2.Dot(vec2Distance, m_vec2LastDistance) < 0)
            {
                Destroy(gameObject);
            }
            else
            {
                vec2Distance.Normalize();

                m_vec2LastDistance = vec2Distance;

                // 8 is the travel speed in units per second.
                vec2Distance *= 8;
                localPosition.x += vec2Distance.x * Time.deltaTime;
                localPosition.y += vec2Distance.y * Time.deltaTime;
                localPosition.z += vec2Distance.z * Time.deltaTime;
                
                base.transform.localPosition = localPosition;
            }
            // The factor falls by 0.3 per second and multiplies the current scale every frame, so
            // the shrink compounds. For example, after one 0.02 s frame the factor is 0.994 and
            // the scale becomes 0.994 of its previous value.
            m_ScaleFactor -= 0.3f * Time.deltaTime;
            base.transform.localScale *= m_ScaleFactor;
        }
        else
        {

        }
    }

    /// <summary>
    /// Sets the destination.
    /// </summary>
    /// <param name="pos">The pos.</param>
    /// <param name="icon">The icon.</param>
    /// <param name="delay">The delay which assignd for this boxes, make that visual like continues drop items.</param>
    public void SetDestination(Vector3 pos, string icon, float delay)
    {
        m_Destination = pos;

        // Stays 0 for "chest1" and for any unmatched name, so unknown icons show the first sprite.
        int index = 0;

        // Adds to the remaining initial wait, so a drop with delay 0.5 waits 1.5 seconds before
        // revealing.
        m_Time += delay;
        
        if (icon == "chest1")
        {
        }
        else if (icon == "chest2")
        {
            index = 1;
        }
        else if (icon == "chest3")
        {
            index = 2;
        }
        else if (icon == "chest4")
        {
            index = 3;
        }

        // m_Chesets must hold a sprite at index 3 for "chest4" to work.
        m_SpriteRender.sprite = m_Chesets[index];
    }
}
