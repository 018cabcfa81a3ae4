/*
 * When the player leaves this trigger, calls stay_off on the torigger_test of the child net01,
 * which clears its stay_flag so that the next entry sets the 10-particle emission and plays the
 * sound again.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class net_trap : MonoBehaviour
{
	public int trap_num = new int();
	public bool stay_flag = new bool();
	
	public net_trap() {}
	public virtual void OnTriggerEnter(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Net_Enter!"));
		}
	}
	
	
	public virtual void OnTriggerExit(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Net_Exit!"));
			GameObject net_trigger;
			net_trigger = ((GameObject)(((Component)((Component)this).transform.Find("net01")).gameObject));
			((torigger_test)net_trigger.GetComponent(typeof(torigger_test))).stay_off();
		}
	}
	
	
	public virtual void Main()
	{
	}
}
