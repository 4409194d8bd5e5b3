using UnityEngine;

/// <summary>
/// The sprites of one atlas, shared by every sprite mesh that draws from it. Entry i of
/// uvRectangles is sprite i's place on the atlas in UV; entry i of textureData names it and holds
/// its crop rectangle in pixels.
/// </summary>
[AddComponentMenu("ElbeNix/2D/Sprite Group")]
public class fgSpriteGroup : MonoBehaviour
{
	[System.Serializable]
	public class TextureData
	{
		public string name;
		public Rect cropRect;
	}
	public Texture2D atlas;
	public Rect[] uvRectangles = new Rect[0];
	public TextureData[] textureData = new TextureData[0];
}
