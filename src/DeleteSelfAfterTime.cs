/*
 * Counts m_Time down by frame time and destroys this object once it reaches zero.
 */
using UnityEngine;

public class DeleteSelfAfterTime : MonoBehaviour
{
	public float m_Time = 3f;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		m_Time -= Time.deltaTime;

		if (m_Time <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
