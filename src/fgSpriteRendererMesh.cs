/*
 * Builds a single textured quad for one sprite of a sprite group into a caller-supplied Mesh. Size
 * comes from the sprite's pixel crop rect and the UVs from the group's uvRectangles.
 * GetAnchorOffset gives the quad's corner, and everything is scaled by Size*0.01. Optional bleed
 * compensation trims the same pixel margins from both the UVs and the vertices. The four arrays
 * are static and refilled on every call.
 */
using UnityEngine;

public static class fgSpriteRendererMesh
{
	private static Vector3[] vertices = new Vector3[4];
	private static int[] triangles = new int[6];
	private static Vector2[] uvs = new Vector2[4];
	private static Color[] colors = new Color[4];

	public static void Render(fgSpriteMesh pSpriteMesh, int pSprite, Mesh pMesh, Renderer pRenderer,Color pMeshColor)
	{
		// Size 100 maps one pixel to one world unit; Size 1 maps it to 0.01.
		float _spriteSize = pSpriteMesh.Size * 0.01f;
		
		int _spriteWidth = (int)pSpriteMesh.SpriteGroup.textureData[pSprite].cropRect.width;
		int _spriteHeight = (int)pSpriteMesh.SpriteGroup.textureData[pSprite].cropRect.height;
		
		Rect _spriteUV = pSpriteMesh.SpriteGroup.uvRectangles[pSprite];
		
		if(pSpriteMesh.BleedCompensation != Vector4.zero)
		{
			// Bleed margins are pixels: x is left, z is right, w is bottom, y is top. Dividing by
			// atlas size turns them into UV units, so 2 pixels on a 512-wide atlas is about
			// 0.0039.
			float _xmap = 1/(float)pSpriteMesh.SpriteGroup.atlas.width;
			float _ymap = 1/(float)pSpriteMesh.SpriteGroup.atlas.height;
			float x = _xmap*pSpriteMesh.BleedCompensation.x, y = _ymap*pSpriteMesh.BleedCompensation.y, z = _xmap*pSpriteMesh.BleedCompensation.z, w = _ymap*pSpriteMesh.BleedCompensation.w;
			_spriteUV = new Rect(_spriteUV.x+x, _spriteUV.y+w, _spriteUV.width-x-z, _spriteUV.height-w-y);
		}
		
		Vector3 _anchorTranslate = GetAnchorOffset(pSpriteMesh,pSprite, _spriteWidth, _spriteHeight);
		
		// Vertices are inset by the same pixel margins so geometry matches the trimmed UVs. The
		// order is lower-left, upper-left, upper-right, lower-right.
		vertices[0] = new Vector3(_anchorTranslate.x+pSpriteMesh.BleedCompensation.x, 					_anchorTranslate.y+pSpriteMesh.BleedCompensation.w, 					_anchorTranslate.z)*_spriteSize;
		vertices[1] = new Vector3(_anchorTranslate.x+pSpriteMesh.BleedCompensation.x,					_anchorTranslate.y+_spriteHeight-pSpriteMesh.BleedCompensation.y, 		_anchorTranslate.z)*_spriteSize;
		vertices[2] = new Vector3(_anchorTranslate.x+_spriteWidth-pSpriteMesh.BleedCompensation.z, 		_anchorTranslate.y+_spriteHeight-pSpriteMesh.BleedCompensation.y, 		_anchorTranslate.z)*_spriteSize;
		vertices[3] = new Vector3(_anchorTranslate.x+_spriteWidth-pSpriteMesh.BleedCompensation.z, 		_anchorTranslate.y+pSpriteMesh.BleedCompensation.w, 					_anchorTranslate.z)*_spriteSize;
		
		// Two triangles, 0-1-2 and 0-2-3, cover the quad.
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		triangles[3] = 0;
		triangles[4] = 2;
		triangles[5] = 3;
		
		uvs[0] = new Vector2(_spriteUV.x, _spriteUV.y);
		uvs[1] = new Vector2(_spriteUV.x, _spriteUV.y+_spriteUV.height);
		uvs[2] = new Vector2(_spriteUV.x+_spriteUV.width, _spriteUV.y+_spriteUV.height);
		uvs[3] = new Vector2(_spriteUV.x+_spriteUV.width, _spriteUV.y);
		
		
		colors[0] = pMeshColor;
		colors[1] = pMeshColor;
		colors[2] = pMeshColor;
		colors[3] = pMeshColor;
		
		// Clearing first drops the old triangles so the new vertex array cannot conflict with
		// previous indices.
		pMesh.Clear();
		
		pMesh.vertices = vertices;
		pMesh.triangles = triangles;
		pMesh.uv = uvs;
		pMesh.colors = colors;
	}
	/// <summary>
	/// Returns the pixel offset of the quad's lower-left corner. Left and lower anchors add
	/// nothing; centre and middle subtract half the size; right and upper subtract the full size.
	/// For 64x32 MiddleCenter it returns (-32,-16). OriginalPosition instead uses the crop rect's x
	/// and y. SpriteAnchorOffset is added last and alone sets z.
	/// </summary>
	public static Vector3 GetAnchorOffset(fgSpriteMesh pSpriteMesh,int pSprite, int pWidth, int pHeight)
	{
		float _xTranslate = pWidth;
		float _yTranslate = pHeight;
		
		float _xOffset = 0;
		float _yOffset = 0;
		
		switch(pSpriteMesh.SpriteAnchor)
		{
		case fgSpriteMesh.Anchor.UpperCenter:
		case fgSpriteMesh.Anchor.MiddleCenter:
		case fgSpriteMesh.Anchor.LowerCenter:
			_xOffset = -_xTranslate/2;
			break;
		case fgSpriteMesh.Anchor.UpperRight:
		case fgSpriteMesh.Anchor.MiddleRight:
		case fgSpriteMesh.Anchor.LowerRight:
			_xOffset = -_xTranslate;
			break;
		}
		
		switch(pSpriteMesh.SpriteAnchor)
		{
		case fgSpriteMesh.Anchor.MiddleLeft:
		case fgSpriteMesh.Anchor.MiddleCenter:
		case fgSpriteMesh.Anchor.MiddleRight:
			_yOffset = -_yTranslate/2;
			break;
		case fgSpriteMesh.Anchor.UpperLeft:
		case fgSpriteMesh.Anchor.UpperCenter:
		case fgSpriteMesh.Anchor.UpperRight:
			_yOffset = -_yTranslate;
			break;
		}
		
		if(pSpriteMesh.SpriteAnchor == fgSpriteMesh.Anchor.OriginalPosition)
		{
			_xOffset = pSpriteMesh.SpriteGroup.textureData[pSprite].cropRect.x;
			_yOffset = pSpriteMesh.SpriteGroup.textureData[pSprite].cropRect.y;
		}
		
		return new Vector3(_xOffset+pSpriteMesh.SpriteAnchorOffset.x,_yOffset+pSpriteMesh.SpriteAnchorOffset.y,pSpriteMesh.SpriteAnchorOffset.z);
	}
}
