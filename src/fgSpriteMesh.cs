using UnityEngine;

/// <summary>
/// Shows one sprite of its group as a quad in a mesh of its own, redrawn whenever what it shows
/// changes.
/// </summary>
[AddComponentMenu("ElbeNix/2D/Sprite Mesh")]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class fgSpriteMesh : MonoBehaviour
{
	public enum Anchor
	{
		UpperLeft,UpperCenter,UpperRight,MiddleLeft,MiddleCenter,MiddleRight,LowerLeft,LowerCenter,LowerRight,OriginalPosition
	}
	public delegate void ButtonClicked();
	public event ButtonClicked OnButtonClicked;

	public fgSpriteGroup SpriteGroup;
	public Anchor SpriteAnchor = Anchor.MiddleCenter;
	public Vector3 SpriteAnchorOffset;
	public Vector4 BleedCompensation;
	public Color MeshColor = Color.white;

	[SerializeField]
	private int _sprite;
	[SerializeField]
	private float _size = 100;
	protected Mesh _mesh;

	public int Sprite
	{
		get
		{
			return _sprite;
		}
		set
		{
			_sprite = value;
			Draw();
		}
	}
	public float Size
	{
		get
		{
			return _size;
		}
		set
		{
			_size = value;
			Draw();
		}
	}
	public fgSpriteAnimation SpriteAnimation
	{
		get
		{
			return GetComponent<fgSpriteAnimation>();
		}
	}
	/// <summary>
	/// The label on this object or under it.
	/// </summary>
	public fgSpriteTextMesh SpriteTextMesh
	{
		get
		{
			return GetComponentInChildren<fgSpriteTextMesh>();
		}
	}

	void Awake()
	{
		// Every copy draws into a mesh of its own.
		_mesh = new Mesh();
		GetComponent<MeshFilter>().mesh = _mesh;
		renderer.material.mainTexture = SpriteGroup.atlas;
		Draw();
	}

	/// <summary>
	/// Nothing is drawn before Awake has made the mesh; Awake draws what was set until then.
	/// </summary>
	protected virtual void Draw()
	{
		if(_mesh == null)
			return;
		fgSpriteRendererMesh.Render(this, _sprite, _mesh, renderer, MeshColor);
	}

	void OnMouseUpAsButton()
	{
		if(OnButtonClicked != null)
			OnButtonClicked();
	}
}
