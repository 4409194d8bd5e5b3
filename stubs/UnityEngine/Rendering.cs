// A stand-in for the Unity engine: cameras, renderers, materials, meshes and textures. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A plain orthographic projection around the camera's position, looking along +z.</summary>
	public class Camera : Behaviour
	{
		/// <summary>Half the view's height in world units.</summary>
		public float orthographicSize = 100;

		/// <summary>
		/// The camera's rotation is never used. orthographicSize defaults to 100, where Unity's
		/// default is 5.
		/// </summary>
		Vector3 HalfView() { return new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1); }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 d = p - transform.position, h = HalfView();
			return new Vector3(d.x / h.x / 2 + 0.5f, d.y / h.y / 2 + 0.5f, d.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 h = HalfView();
			return transform.position + new Vector3((v.x - 0.5f) * 2 * h.x, (v.y - 0.5f) * 2 * h.y, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
		public Texture2D mainTexture;

		public Material() { }
		public Material(Material source)
		{
			_colors = new Dictionary<string, Color>(source._colors);
			_offsets = new Dictionary<string, Vector2>(source._offsets);
			mainTexture = source.mainTexture;
		}
		public void SetColor(string property, Color color) { _colors[property] = color; }
		public Color GetColor(string property) { Color c; return _colors.TryGetValue(property, out c) ? c : Color.white; }
		public void SetTextureOffset(string property, Vector2 offset) { _offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; _offsets.TryGetValue(property, out v); return v; }
	}

	public class Renderer : Component
	{
		/// <summary>Each renderer has a material of its own; a copied renderer gets a copy.</summary>
		public Material material = new Material();

		internal override Component Clone(GameObject owner)
		{
			Renderer r = (Renderer)base.Clone(owner);
			r.material = new Material(material);
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Setting an array copies it, as in Unity, so a caller may reuse its buffers.</summary>
	public class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		int[] _triangles = new int[0];
		Vector2[] _uv = new Vector2[0];
		Color[] _colors = new Color[0];

		/// <summary>
		/// The getter returns the stored array itself, so changing it alters the mesh, while
		/// Unity's getter returns a copy.
		/// </summary>
		public Vector3[] vertices { get { return _vertices; } set { _vertices = (Vector3[])value.Clone(); } }
		/// <summary>
		/// No index is checked against the vertex count, unlike Unity, which rejects out-of-range
		/// triangles.
		/// </summary>
		public int[] triangles { get { return _triangles; } set { _triangles = (int[])value.Clone(); } }
		public Vector2[] uv { get { return _uv; } set { _uv = (Vector2[])value.Clone(); } }
		public Color[] colors { get { return _colors; } set { _colors = (Color[])value.Clone(); } }

		public void Clear()
		{
			_vertices = new Vector3[0];
			_triangles = new int[0];
			_uv = new Vector2[0];
			_colors = new Color[0];
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
