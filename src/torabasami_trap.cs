/*
 * Logs when the player enters. When the player exits, it calls stay_off on the torigger_test of
 * the child torabasami, so that spot goes back to its first-entry emission and sound on the next
 * visit.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class torabasami_trap : MonoBehaviour
{
	public int trap_num = new int();
	public bool stay_flag = new bool();
	
	public torabasami_trap() {}
	public virtual void OnTriggerEnter(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Torabasami_Enter!"));
		}
	}
	
	
	public virtual void OnTriggerExit(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Torabasami_Exit!"));
			GameObject torabasami_trigger;
			torabasami_trigger = ((GameObject)(((Component)((Component)this).transform.Find("torabasami")).gameObject));
			((torigger_test)torabasami_trigger.GetComponent(typeof(torigger_test))).stay_off();
		}
	}
	
	
	public virtual void Main()
	{
	}
}
