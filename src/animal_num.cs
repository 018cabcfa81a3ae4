/*
 * Holds one public integer, number, which animal_resq rewrites at startup.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class animal_num : MonoBehaviour
{
	public int number = (int)0;
	public animal_num() {}
	public virtual void Main() {}
}
