/*
 * Every frame, moves this object to the carrier's position shifted along z by an offset; until
 * SetCarrier gives a carrier, it does not move.
 */
using UnityEngine;

public class FollowCarrier : MonoBehaviour {
    private GameObject Carrier;
    private float m_ZOffset;

    void Start() {
    }

    void Update() {
        if (Carrier != null) {
            Vector3 front = Carrier.transform.position;
            front.z += m_ZOffset;
            transform.position = front;
        }
    }

    public void SetCarrier(GameObject carrier , float zOffset = 0)
    {
        Carrier = carrier;
        m_ZOffset = zOffset;
    }
}
