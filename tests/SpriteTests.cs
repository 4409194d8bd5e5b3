/*
 * Loads the sprite scene and checks the meshes that fgSpriteMesh, fgSpriteTextMesh and
 * fgSpriteRendererSkinned build, and the play and stop behaviour of fgSpriteAnimation. The checks
 * work on vertex and UV arrays, read from each component's MeshFilter after properties change. The
 * button's clicks drive the animation and the label text.
 */
using UnityEngine;
using Xunit;

public class SpriteTests {
	static fgSpriteMesh Button() { return GameObject.Find("button").GetComponent<fgSpriteMesh>(); }

	[Fact]
	public void SpriteMeshDrawsItsSpriteAsOneQuad() {
		Host.Load("sprite");
		fgSpriteMesh button = Button();
		Mesh mesh = button.GetComponent<MeshFilter>().mesh;
		// Sprite 0 is 64 pixels square at the atlas's corner, anchored at its middle.
		Assert.Equal(new Vector3(-32, -32, 0), mesh.vertices[0]);
		Assert.Equal(new Vector3(32, 32, 0), mesh.vertices[2]);
		// 64 pixels over a 512-pixel atlas gives the right edge at 64 / 512 = 0.125.
		Assert.Equal(0.125f, mesh.uv[2].x);

		// Sprite 1 sits right of sprite 0; bleed trims 1 pixel left, 2 top, 3 right, 4 bottom.
		button.SpriteAnchor = fgSpriteMesh.Anchor.LowerLeft;
		button.BleedCompensation = new Vector4(1, 2, 3, 4);
		button.Size = 50;
		button.Sprite = 1;
		// Each corner is the trimmed pixel edge times 0.5: left 1 × 0.5 = 0.5, bottom 4 × 0.5 = 2,
		// right (64 − 3) × 0.5 = 30.5, top (64 − 2) × 0.5 = 31.
		Assert.Equal(new Vector3(0.5f, 2, 0), mesh.vertices[0]);
		Assert.Equal(new Vector3(30.5f, 31, 0), mesh.vertices[2]);
		// Sprite 1 spans 64 to 128 pixels, so u runs from 0.125 + 1/512 to 0.25 − 3/512, and v
		// runs from 4/512 to 0.125 − 2/512.
		Assert.Equal(new Vector2(0.125f + 1 / 512f, 4 / 512f), mesh.uv[0]);
		Assert.Equal(new Vector2(0.25f - 3 / 512f, 0.125f - 2 / 512f), mesh.uv[2]);

		// The skinned renderer gives the untrimmed quad in a new mesh.
		button.BleedCompensation = Vector4.zero;
		// Sprite is set again after the bleed is cleared, and the button's mesh then matches the
		// untrimmed quad that the skinned renderer builds.
		button.Sprite = 1;
		MeshFilter filter = new GameObject("skinned").AddComponent<MeshFilter>();
		fgSpriteRendererSkinned.Render(button, 1, filter, button.renderer, Color.white);
		Assert.NotSame(mesh, filter.mesh);
		Assert.Equal(mesh.vertices, filter.mesh.vertices);
		Assert.Equal(mesh.uv, filter.mesh.uv);
		Assert.Equal(mesh.triangles, filter.mesh.triangles);
		// A redraw destroys the filter's previous mesh.
		Mesh first = filter.mesh;
		fgSpriteRendererSkinned.Render(button, 0, filter, button.renderer, Color.white);
		// This relies on Destroy marking a mesh destroyed at once.
		Assert.True(first == null);
	}

	[Fact]
	public void TextMeshDrawsAGlyphPerCharacter() {
		Host.Load("sprite");
		fgSpriteTextMesh label = GameObject.Find("label").GetComponent<fgSpriteTextMesh>();
		Mesh mesh = label.GetComponent<MeshFilter>().mesh;
		// The starting text has 5 characters at 4 vertices each. "ab" then gives 8 vertices and 12
		// triangle indices, two triangles per glyph.
		Assert.Equal(5 * 4, mesh.vertices.Length);
		label.Text = "ab";
		label.Size = 100;
		Assert.Equal(8, mesh.vertices.Length);
		Assert.Equal(12, mesh.triangles.Length);
		// Two 32-pixel glyphs, centred: the line spans -32 to 32.
		Assert.Equal(new Vector3(-32, -16, 0), mesh.vertices[0]);
		Assert.Equal(new Vector3(32, 16, 0), mesh.vertices[6]);
		fgSpriteGroup font = label.SpriteGroup;
		// Glyph rectangles are indexed by character code minus 32, so index 0 is the space.
		Assert.Equal(font.uvRectangles['b' - 32].x, mesh.uv[4].x);
	}

	[Fact]
	public void ButtonTogglesTheAnimation() {
		Host.Load("sprite");
		fgSpriteAnimation animation = GameObject.Find("animated").GetComponent<fgSpriteAnimation>();
		GameObject label = GameObject.Find("label");
		Assert.True(animation.IsPlaying);
		Host.Click(Button().gameObject);
		Assert.False(animation.IsPlaying);
		Assert.Equal("Play!", Host.Text(label));
		Assert.Contains("fgAudio: click", Engine.sounds);
		int frame = animation.CurrentFrame;
		Host.Run("wait 0.5");
		// While stopped, the frame does not advance over 0.5 s.
		Assert.Equal(frame, animation.CurrentFrame);
		Host.Click(Button().gameObject);
		Assert.True(animation.IsPlaying);
		Assert.Equal("Stop!", Host.Text(label));
	}

	[Fact]
	public void LoopWrapsAndOnceHoldsItsLastFrame() {
		Host.Load("sprite");
		fgSpriteAnimation animation = GameObject.Find("animated").GetComponent<fgSpriteAnimation>();
		fgSpriteMesh mesh = animation.GetComponent<fgSpriteMesh>();
		animation.Play("New Animation");
		// Frames 1, 2, 3 at 12 a second: one frame per 5 frames of 0.02 s.
		Host.Run("wait 0.1");
		Assert.Equal(2, mesh.Sprite);
		Host.Run("wait 0.2");
		// Frames advance at 0.1, 0.2 and 0.3 s, giving 2, then 3, then back to 1 on the wrap.
		Assert.Equal(1, mesh.Sprite);
		Assert.True(animation.IsPlaying);

		// With Once, the animation stops and stays on frame 3.
		animation.animations[0].type = fgSpriteAnimation.AnimationObject.Type.Once;
		animation.Play("New Animation");
		Host.Run("wait 0.5");
		Assert.Equal(3, mesh.Sprite);
		Assert.False(animation.IsPlaying);
	}
}
