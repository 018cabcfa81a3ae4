/*
 * Keeps the first object of this name alive across scene loads and destroys any later copy that
 * wakes up with the same name.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class gamecontroller_check : MonoBehaviour
{
	public gamecontroller_check() {}
	public virtual void Awake()
	{
		Object.DontDestroyOnLoad((Object)((Component)this).gameObject);
		string orijinal;
		orijinal = ((Object)(((Component)this).gameObject)).name;
		((Object)(((Component)this).gameObject)).name = orijinal + "(SingletonCheck)";
		GameObject first_controller = GameObject.Find(orijinal);
		if (first_controller != null)
		{
			Object.Destroy((Object)((Component)this).gameObject);
		}
		else
		{
			((Object)(((Component)this).gameObject)).name = orijinal;
		}
	}
	
	
	public virtual void Main()
	{
	}
}
