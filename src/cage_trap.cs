using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class cage_trap : MonoBehaviour
{
	public int trap_num = (int)0;
	public bool stay_flag = new bool();
	public bool return_held = new bool();
	
	public cage_trap() {}
	/// <summary>
	/// Matches the player by object name "Player", while later lookups use the "Player" tag.
	/// </summary>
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
			// Rescue fires on key release, once per press, while the player stays in the trigger.
			if ((bool)Input.GetKeyDown(KeyCode.Return))
			{
			}
			if ((bool)Input.GetKey(KeyCode.Return))
			{
				return_held = (bool)true;
			}
			// Physics steps do not follow frames, so the release is seen as the key no longer held.
			if (return_held && !Input.GetKey(KeyCode.Return))
			{
				return_held = (bool)false;
				Debug.Log((object)(string)("Resque"));
				((Component)((Component)this).transform.Find("Cage2")).gameObject.SetActive((bool)false);
				((Component)((Component)this).transform.Find("Cage3")).gameObject.SetActive((bool)true);
				GameObject player_jinsei;
				player_jinsei = ((GameObject)(GameObject.FindWithTag("Player")));
				((crow_se)player_jinsei.GetComponent(typeof(crow_se))).sound_eff2();
				string tennmettu = "";
				tennmettu = "animal[" + (object)(trap_num) + "]";
				((Component)((Component)this).transform.Find(tennmettu)).gameObject.SetActive((bool)false);
				GameObject jutennbasi;
				jutennbasi = ((GameObject)(GameObject.FindWithTag("GameController")));
				((animal_resq)jutennbasi.GetComponent(typeof(animal_resq))).animal[(int)trap_num] = (bool)true;
			}
		}
	}
	
	
	public virtual void OnTriggerExit(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Cage_Exit!"));
			return_held = (bool)false;
		}
	}
	
	
	public virtual void Main()
	{
	}
}
