/*
 * Rescues one animal when the player stands in the cage trigger and presses, then releases,
 * Return. The cage model swaps from Cage2 to Cage3, the player's rescue effect plays, the animal
 * child hides and the controller's flag for trap_num is set. return_held carries the press from
 * one stay callback to the next and is cleared on exit, so leaving mid-press cancels the rescue.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class cage_trap : MonoBehaviour
{
	public int trap_num = (int)0;
	public bool stay_flag = new bool();
	public bool return_held;
	
	public cage_trap() {}
	public virtual void OnTriggerEnter(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Cage_Enter!"));
		}
	}
	
	
	public virtual void OnTriggerStay(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			if ((bool)Input.GetKeyDown(KeyCode.Return))
			{
			}
			if ((bool)Input.GetKey(KeyCode.Return))
			{
				// This is set on any callback where Return is down, and the rescue fires on a
				// later callback after the key is released.
				return_held = true;
			}
			// Physics steps do not follow frames, so the release is seen as the key no longer held.
			if (return_held && !Input.GetKey(KeyCode.Return))
			{
				return_held = false;
				Debug.Log((object)(string)("Resque"));
				((Component)((Component)this).transform.Find("Cage2")).gameObject.SetActive((bool)false);
				((Component)((Component)this).transform.Find("Cage3")).gameObject.SetActive((bool)true);
				GameObject player = GameObject.FindWithTag("Player");
				((crow_se)player.GetComponent(typeof(crow_se))).sound_eff2();
				// trap_num picks both the child name and the animal_resq index, so it has to lie
				// between 0 and 14 to fit the 15-entry array.
				string animal_name = "animal[" + trap_num + "]";
				transform.Find(animal_name).gameObject.SetActive(false);
				GameObject game_controller = GameObject.FindWithTag("GameController");
				((animal_resq)game_controller.GetComponent(typeof(animal_resq))).animal[trap_num] = true;
			}
		}
	}
	
	
	public virtual void OnTriggerExit(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Cage_Exit!"));
			return_held = false;
		}
	}
	
	
	public virtual void Main()
	{
	}
}
