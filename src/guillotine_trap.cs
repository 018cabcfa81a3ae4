/*
 * Drops the child Guillotine when the player enters the trigger by turning on gravity on its
 * Rigidbody; exiting only logs, so the blade is not reset here.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class guillotine_trap : MonoBehaviour
{
	public bool stay_flag = new bool();
	public guillotine_trap() {}
	public virtual void OnTriggerEnter(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Guillotine_Enter!"));
			((Rigidbody)((Component)((Component)this).transform.Find("Guillotine")).GetComponent(typeof(Rigidbody))).useGravity = (bool)true;
		}
	}
	
	
	public virtual void OnTriggerExit(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Guillotine_Exit!"));
		}
	}
	
	
	public virtual void Main()
	{
	}
}
