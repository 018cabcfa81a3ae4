using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class animal_shadow : MonoBehaviour
{
	public animal_shadow() {}
	/// <summary>
	/// Hides the silhouette of every rescued animal, then shows the child named after how many are
	/// still missing.
	/// </summary>
	public virtual void Start()
	{
		bool animal_flag = (bool)true;
		GameObject animal_cont;
		animal_cont = ((GameObject)(GameObject.FindWithTag("GameController")));
		int count_animal = (int)0;
		int count_animal2 = (int)0;
		string tennmettu_animal = null;
		count_animal = (int)1;
		// Starts at slot 1, so slot 0 is never counted and at most 14 are checked.
		while ((int)count_animal < 15)
		{
			if ((bool)(((animal_resq)animal_cont.GetComponent(typeof(animal_resq))).animal[(int)count_animal]) == animal_flag)
			{
				count_animal2++;
				tennmettu_animal = "animal[" + (object)(count_animal) + "]";
				GameObject dorawanokao_animal;
				// Needs a child named "animal[n]" for each rescued n; a missing child throws here.
				dorawanokao_animal = ((GameObject)(((Component)((Component)this).transform.Find(tennmettu_animal)).gameObject));
				dorawanokao_animal.SetActive((bool)false);
			}
			count_animal = ((int)count_animal) + 1;
		}
		// Child names run from "0" (all 14 rescued) to "14" (none rescued).
		string hokori_animal = "" + (object)((int)14 - (int)count_animal2);
		GameObject kasu_animal;
		kasu_animal = ((GameObject)(((Component)((Component)this).transform.Find(hokori_animal)).gameObject));
		kasu_animal.SetActive((bool)true);
	}
	
	public virtual void Main()
	{
	}
}
