/*
 * At start, reads the game controller's animal_resq flags, hides the child named animal[i] for
 * each rescued slot i from 1 to 14, and then activates a child whose name is the number still
 * missing.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class animal_shadow : MonoBehaviour
{
	public animal_shadow() {}
	public virtual void Start()
	{
		bool animal_flag = (bool)true;
		GameObject animal_cont;
		animal_cont = ((GameObject)(GameObject.FindWithTag("GameController")));
		int count_animal = (int)0;
		int rescued_count = 0;
		// Slot 0 is skipped, so only slots 1 to 14 are counted, which matches the 14 in the
		// missing total.
		count_animal = (int)1;
		while (count_animal < animal_resq.animal_all)
		{
			if ((bool)(((animal_resq)animal_cont.GetComponent(typeof(animal_resq))).animal[(int)count_animal]) == animal_flag)
			{
				rescued_count++;
				string animal_name = "animal[" + count_animal + "]";
				GameObject rescued_animal = transform.Find(animal_name).gameObject;
				rescued_animal.SetActive(false);
			}
			count_animal = ((int)count_animal) + 1;
		}
		// Example: with 3 rescued, this looks up the child named "11".
		string missing_count = "" + (14 - rescued_count);
		GameObject missing_label = transform.Find(missing_count).gameObject;
		missing_label.SetActive(true);
	}
	
	public virtual void Main()
	{
	}
}
