/*
 * Chases the object tagged Player: beyond 20 units it turns toward the player at a rate set by
 * time_y and moves forward at time_x units per second.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class white_crow : MonoBehaviour
{
	public float time_x;
	public float time_y;
	
	public white_crow()
	{
		time_x = 0.05f;
		time_y = 0.1f;
	}
	
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		GameObject player;
		player = ((GameObject)(GameObject.FindWithTag("Player")));
		// Within 20 units the crow stops both turning and moving.
		if (!(20 >= (float)Vector3.Distance(((Component)this).transform.position, player.transform.position)))
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.transform.position - transform.position), Time.deltaTime * time_y);
			transform.position = transform.position + transform.forward * (Time.deltaTime * time_x);
		}
	}
	
	
	public virtual void Main()
	{
	}
}
