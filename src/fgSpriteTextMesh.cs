using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A line of text drawn from the glyphs of its sprite group: each character is the sprite whose
/// textureData entry carries that character as its name. Characters without a glyph are left out.
/// </summary>
[AddComponentMenu("ElbeNix/2D/Sprite Text Mesh")]
public class fgSpriteTextMesh : fgSpriteMesh
{
	[SerializeField]
	private string _text = string.Empty;

	public string Text
	{
		get
		{
			return _text;
		}
		set
		{
			_text = value;
			Draw();
		}
	}

	/// <summary>
	/// One quad per character, side by side on the baseline. The anchor places the line as a
	/// whole, and the material's colour tints every glyph alike.
	/// </summary>
	protected override void Draw()
	{
		if(_mesh == null)
			return;
		List<int> _glyphs = new List<int>();
		float _width = 0, _height = 0;
		foreach(char c in _text)
		{
			for(int i=0; i<SpriteGroup.textureData.Length; i++)
			{
				if(SpriteGroup.textureData[i].name == c.ToString())
				{
					_glyphs.Add(i);
					_width += SpriteGroup.textureData[i].cropRect.width;
					_height = Mathf.Max(_height, SpriteGroup.textureData[i].cropRect.height);
					break;
				}
			}
		}
		float _spriteSize = Size * 0.01f;
		Vector3 _anchorTranslate = fgSpriteRendererMesh.GetAnchorOffset(this, _glyphs.Count > 0 ? _glyphs[0] : 0, (int)_width, (int)_height);

		Vector3[] vertices = new Vector3[_glyphs.Count*4];
		int[] triangles = new int[_glyphs.Count*6];
		Vector2[] uvs = new Vector2[_glyphs.Count*4];
		Color[] colors = new Color[_glyphs.Count*4];
		int[] _quad = {0, 1, 2, 0, 2, 3};
		float x = _anchorTranslate.x;
		for(int i=0; i<_glyphs.Count; i++)
		{
			Rect _crop = SpriteGroup.textureData[_glyphs[i]].cropRect;
			Rect _uv = SpriteGroup.uvRectangles[_glyphs[i]];
			// Same corner order as fgSpriteRendererMesh: bottom-left, top-left, top-right, bottom-right.
			vertices[i*4] = new Vector3(x, _anchorTranslate.y, _anchorTranslate.z)*_spriteSize;
			vertices[i*4+1] = new Vector3(x, _anchorTranslate.y+_crop.height, _anchorTranslate.z)*_spriteSize;
			vertices[i*4+2] = new Vector3(x+_crop.width, _anchorTranslate.y+_crop.height, _anchorTranslate.z)*_spriteSize;
			vertices[i*4+3] = new Vector3(x+_crop.width, _anchorTranslate.y, _anchorTranslate.z)*_spriteSize;
			x += _crop.width;

			uvs[i*4] = new Vector2(_uv.x, _uv.y);
			uvs[i*4+1] = new Vector2(_uv.x, _uv.y+_uv.height);
			uvs[i*4+2] = new Vector2(_uv.x+_uv.width, _uv.y+_uv.height);
			uvs[i*4+3] = new Vector2(_uv.x+_uv.width, _uv.y);

			for(int j=0; j<6; j++)
				triangles[i*6+j] = i*4+_quad[j];
			for(int j=0; j<4; j++)
				colors[i*4+j] = MeshColor;
		}

		_mesh.Clear();
		_mesh.vertices = vertices;
		_mesh.triangles = triangles;
		_mesh.uv = uvs;
		_mesh.colors = colors;
	}
}
