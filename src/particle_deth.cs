/*
 * Deactivates its object once the attached particle system has no live particles, checked after
 * each frame's updates.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class particle_deth : MonoBehaviour
{
	public particle_deth() {}
	public virtual void LateUpdate()
	{
		if (!((Component)this).particleSystem.IsAlive())
		{
			((Component)this).gameObject.SetActive((bool)false);
		}
	}
	
	
	public virtual void Main()
	{
	}
}
