/*
 * Steps a sprite-sheet animation each frame by setting the material's main texture scale to one
 * tile and its offset to the tile for the current time.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class texture_animater : MonoBehaviour
{
	public int uvAnimationTileX;
	public int uvAnimationTileY;
	public float framesPerSecond;
	
	public texture_animater()
	{
		uvAnimationTileX = (int)24;
		uvAnimationTileY = (int)1;
		framesPerSecond = (float)10;
	}
	
	public virtual void Update()
	{
		int index;
		index = (int)(Time.time * framesPerSecond);
		index = index % (uvAnimationTileX * uvAnimationTileY);
		Vector2 size;
		size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
		int uIndex;
		uIndex = index % uvAnimationTileX;
		int vIndex;
		vIndex = index / uvAnimationTileX;
		Vector2 offset;
		// Example: with 24 by 1 tiles at 10 fps, time 3.5 s gives index 35 % 24 = 11 and offset
		// (11/24, 0); rows count down from the top.
		offset = new Vector2(uIndex * size.x, 1f - size.y - vIndex * size.y);
		((Component)this).renderer.material.SetTextureOffset("_MainTex", (Vector2)offset);
		((Component)this).renderer.material.SetTextureScale("_MainTex", (Vector2)size);
	}
	
	
	public virtual void Main()
	{
	}
}
