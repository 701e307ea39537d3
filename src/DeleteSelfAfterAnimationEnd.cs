/*
 * Every half second while enabled, reads the first layer of the Animator found on m_AnimatorOwner,
 * or else on this object, and deactivates or destroys this object once the current state is nearly
 * done.
 */
using UnityEngine;
using System.Collections;

public class DeleteSelfAfterAnimationEnd : MonoBehaviour
{
	public bool OnlyDeactivate;
	public GameObject m_AnimatorOwner;

	private Animator m_Animator;

	// Use this for initialization
	void Start()
	{
		if (m_AnimatorOwner == null)
			m_Animator = GetComponent<Animator>();
		else
			m_Animator = m_AnimatorOwner.GetComponent<Animator>();
	}

	void OnEnable()
	{
		this.StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive()
	{
		while (true)
		{
			// The wait comes before the first read, so Start has assigned m_Animator by then even
			// though OnEnable runs first.
			yield return new WaitForSeconds(0.5f);

			AnimatorStateInfo state = m_Animator.GetCurrentAnimatorStateInfo(0);
			if (state.normalizedTime >= 0.95f)
			{
				if (OnlyDeactivate)
				{
					gameObject.SetActive(false);
				}
				else
				{
					GameObject.Destroy(gameObject);
				}

				break;
			}
		}
	}
}
