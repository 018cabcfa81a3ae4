/*
 * While Left Shift is held, lowers the object 15 units per second until it sits below 10 units
 * above the active terrain.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class player_down : MonoBehaviour
{
	public player_down() {}
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		if ((bool)Input.GetKeyDown(KeyCode.LeftShift))
		{
		}
		if ((bool)Input.GetKey(KeyCode.LeftShift))
		{
			float _height;
			float pos_x = transform.position.x;
			float pos_z = transform.position.z;
			// GetInterpolatedHeight takes 0-to-1 coordinates, so world x and z are divided by the
			// terrain size.
			_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(pos_x / Terrain.activeTerrain.terrainData.size.x, pos_z / Terrain.activeTerrain.terrainData.size.z);
			// Example: where the terrain is 20 high, descent stops once y drops below 30.
			if (!(((Component)this).transform.position.y < _height + 10))
			{
				((Component)this).transform.Translate((float)0, -15 * Time.deltaTime, (float)0);
			}
		}
		if ((bool)Input.GetKeyUp(KeyCode.LeftShift))
		{
		}
	}
	
	
	public virtual void Main()
	{
	}
}
