/*
 * On Awake, turns off emission on every particle system below this object, then one frame later
 * turns emission back on and restarts each system with its children.
 */
using System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

	void Awake()
	{
		this.systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in this.systems)
		{
			ps.enableEmission = false;
		}
		this.StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		yield return null;
		foreach (ParticleSystem ps in this.systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
