/*
 * Spins the object about its local z axis at rotate_z degrees per second, 30 by default.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class propeller : MonoBehaviour
{
	public double rotate_z;
	
	public propeller()
	{
		rotate_z = (double)30;
	}
	
	public virtual void Update()
	{
		((Component)this).transform.Rotate((float)(0 * Time.deltaTime), (float)(0 * Time.deltaTime), (float)(rotate_z * Time.deltaTime));
	}
	
	
	public virtual void Main()
	{
	}
}
