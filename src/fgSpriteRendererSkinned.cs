/*
 * Builds the same sprite quad as the mesh renderer, without bleed compensation, into a brand-new
 * Mesh assigned to a MeshFilter. The arrays are created fresh on each call. GetAnchorOffset places
 * the quad's lower-left corner in pixels before everything is scaled by Size*0.01.
 */
using UnityEngine;

public static class fgSpriteRendererSkinned
{
	public static void Render(fgSpriteMesh pSpriteMesh, int pSprite, MeshFilter pMeshFilter, Renderer pRenderer,Color pMeshColor)
	{
		float _spriteSize = pSpriteMesh.Size * 0.01f;
		
		int _spriteWidth = (int)pSpriteMesh.SpriteGroup.textureData[pSprite].cropRect.width;
		int _spriteHeight = (int)pSpriteMesh.SpriteGroup.textureData[pSprite].cropRect.height;
		
		Rect _spriteUV = pSpriteMesh.SpriteGroup.uvRectangles[pSprite];
		
		// Vertex order is lower-left, upper-left, upper-right, lower-right, matching the UV order
		// below.
		Vector3[] vertices = new Vector3[4];
		Vector3 _anchorTranslate = GetAnchorOffset(pSpriteMesh,pSprite, _spriteWidth, _spriteHeight);
		
		vertices[0] = new Vector3(_anchorTranslate.x, 				_anchorTranslate.y, 				_anchorTranslate.z)*_spriteSize;
		vertices[1] = new Vector3(_anchorTranslate.x,				_anchorTranslate.y+_spriteHeight, 	_anchorTranslate.z)*_spriteSize;
		vertices[2] = new Vector3(_anchorTranslate.x+_spriteWidth, 	_anchorTranslate.y+_spriteHeight, 	_anchorTranslate.z)*_spriteSize;
		vertices[3] = new Vector3(_anchorTranslate.x+_spriteWidth, 	_anchorTranslate.y, 				_anchorTranslate.z)*_spriteSize;
		
		int[] triangles = new int[6];
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		triangles[3] = 0;
		triangles[4] = 2;
		triangles[5] = 3;
		
		Vector2[] uvs = new Vector2[4];
		uvs[0] = new Vector2(_spriteUV.x, _spriteUV.y);
		uvs[1] = new Vector2(_spriteUV.x, _spriteUV.y+_spriteUV.height);
		uvs[2] = new Vector2(_spriteUV.x+_spriteUV.width, _spriteUV.y+_spriteUV.height);
		uvs[3] = new Vector2(_spriteUV.x+_spriteUV.width, _spriteUV.y);
		
		Color[] colors = new Color[4];
		colors[0] = pMeshColor;
		colors[1] = pMeshColor;
		colors[2] = pMeshColor;
		colors[3] = pMeshColor;
		
		// A new Mesh is built per render and replaces the filter's mesh below.
		Mesh _mesh = new Mesh();
		_mesh.vertices = vertices;
		_mesh.triangles = triangles;
		_mesh.uv = uvs;
		_mesh.colors = colors;
		
		// The filter's previous mesh is destroyed, so a redraw does not leak it.
		Object.Destroy(pMeshFilter.mesh);
		pMeshFilter.mesh = _mesh;
	}
	/// <summary>
	/// Applies the same anchor rules as the mesh renderer: UpperRight on a 40x20 sprite gives
	/// (-40,-20). OriginalPosition uses the crop rect's position, and SpriteAnchorOffset is added
	/// last.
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
