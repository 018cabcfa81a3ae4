/*
 * Keeps one rescue flag per animal slot. At start it clears the flags one every 0.1 seconds and
 * rewrites the game controller's animal_num value at each step.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class animal_resq : MonoBehaviour
{
	[System.NonSerialized]
	public static int animal_all = (int)15;
	
	public bool[] animal = new bool[animal_all];
	
	public virtual IEnumerator Start()
	{
		int count = (int)0;
		while ((int)count < animal_all)
		{
			animal[(int)count] = (bool)false;
			yield return new WaitForSeconds(0.1f);
			GameObject game_controller = GameObject.FindWithTag("GameController");
			((animal_num)game_controller.GetComponent(typeof(animal_num))).number = (240 - count) * 4000 + 800;
			count++;
		}
	}
	
	
	public virtual void Main()
	{
	}
}
