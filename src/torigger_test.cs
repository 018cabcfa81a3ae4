/*
 * Runs a rescue spot inside a trap. Entering sets the feather emission and sound according to
 * stay_flag. Holding and then releasing Return inside rescues animal trap_num unless stay_flag is
 * set, and exiting clears the held key. stay_flag changes only through stay_on and stay_off, and
 * net_trap and torabasami_trap call stay_off on exit. A rescue sets the controller's animal_resq
 * flag, plays the player's rescue effect, hides the animal child and turns off the Halo.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class torigger_test : MonoBehaviour
{
	public int trap_num = new int();
	public bool stay_flag = new bool();
	public bool trap_flag = new bool();
	public bool return_held;
	
	public torigger_test() {}
	public virtual void Start()
	{
	}
	
	
	public virtual void stay_on()
	{
		Debug.Log((object)(string)("stay_flag==true"));
		stay_flag = true;
	}
	
	
	public virtual void stay_off()
	{
		Debug.Log((object)(string)("stay_flag==false"));
		stay_flag = false;
	}
	
	
	/// <summary>
	/// Unity runs this handler as a coroutine because it returns IEnumerator; nothing follows the
	/// one-second wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Enter!"));
			Debug.Log((object)(string)("stay_flag==" + (object)(stay_flag)));
			ParticleEmitter prtcl;
			prtcl = ((ParticleEmitter)(((Component)((Component)this).transform.Find("FeatherParticle")).gameObject.GetComponent(typeof(ParticleEmitter))));
			// Without stay_flag, emission is 10 and the audio plays; with it, emission takes the
			// stay range and the audio stops.
			if (!stay_flag)
			{
				prtcl.maxEmission = (int)10;
				prtcl.minEmission = (int)10;
				((Component)this).audio.Play();
			}
			else
			{
				prtcl.maxEmission = (int)30;
				prtcl.minEmission = (int)100;
				((Component)this).audio.Stop();
			}
			yield return (object)new WaitForSeconds((float)1);
		}
	}
	
	
	public virtual void OnTriggerStay(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Stay!"));
			ParticleEmitter prtcl;
			prtcl = ((ParticleEmitter)(((Component)((Component)this).transform.Find("FeatherParticle")).gameObject.GetComponent(typeof(ParticleEmitter))));
			// While stay_flag, each frame inside keeps the stay emission and the silence.
			if (stay_flag)
			{
				prtcl.maxEmission = (int)30;
				prtcl.minEmission = (int)100;
				((Component)this).audio.Stop();
			}
			if ((bool)Input.GetKeyDown(KeyCode.Return))
			{
			}
			if ((bool)Input.GetKey(KeyCode.Return))
			{
				return_held = true;
			}
			// Physics steps do not follow frames, so the release is seen as the key no longer held.
			if (return_held && !Input.GetKey(KeyCode.Return))
			{
				return_held = false;
				GameObject game_controller;
				game_controller = ((GameObject)(GameObject.FindWithTag("GameController")));
				// trap_flag is set on every release, even when stay_flag blocks the rescue.
				trap_flag = (bool)true;
				Debug.Log((object)(string)("Resque"));
				// The animal_resq array written below holds animal_all (15) entries, so it accepts
				// only trap_num values 0 to 14.
				if ((int)trap_num < 30)
				{
					if (stay_flag == false)
					{
						((animal_resq)game_controller.GetComponent(typeof(animal_resq))).animal[(int)trap_num] = (bool)true;
						GameObject player = GameObject.FindWithTag("Player");
						((crow_se)player.GetComponent(typeof(crow_se))).sound_eff2();
						string animal_name = "animal[" + trap_num + "]";
						transform.Find(animal_name).gameObject.SetActive(false);
						((Behaviour)((Component)this).gameObject.GetComponent("Halo")).enabled = (bool)false;
					}
				}
			}
		}
	}
	
	
	public virtual void OnTriggerExit(Collider col)
	{
		if ((bool)(((Object)(col.gameObject)).name == "Player"))
		{
			Debug.Log((object)(string)("Exit!"));
			return_held = false;
		}
	}
	
	
	public virtual void Main()
	{
		Debug.Log((object)(string)("start"));
	}
}
