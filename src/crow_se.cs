/*
 * Plays one of two clips on the attached AudioSource and activates a matching particle child; the
 * traps call sound_eff2 when an animal is rescued.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class crow_se : MonoBehaviour
{
	public AudioClip crow_sound;
	public AudioClip shan;
	
	public crow_se() {}
	public virtual void sound_eff()
	{
		((Component)this).audio.clip = crow_sound;
		Debug.Log((object)(string)("car!"));
		((Component)this).audio.PlayOneShot(crow_sound, (float)0.3f);
		((Component)((Component)this).transform.Find("FeatherParticle")).gameObject.SetActive((bool)true);
	}
	
	
	public virtual void sound_eff2()
	{
		((Component)this).audio.clip = shan;
		Debug.Log((object)(string)("shan!"));
		((Component)this).audio.PlayOneShot(shan, (float)0.003f);
		((Component)((Component)this).transform.Find("AnimalParticle")).gameObject.SetActive((bool)true);
	}
	
	
	public virtual void Main()
	{
	}
}
