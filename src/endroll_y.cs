/*
 * Moves the object along its local negative z at one unit per second until its world y exceeds 71.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class endroll_y : MonoBehaviour
{
	public endroll_y() {}
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (!(((Component)this).transform.position.y > 71))
		{
			((Component)this).transform.Translate((float)0, (float)0, -1 * Time.deltaTime);
		}
	}
	
	
	public virtual void Main()
	{
	}
}
