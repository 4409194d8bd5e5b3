using System;
using UnityEngine;

/// <summary>
/// The host's part: builds each level from the real classes, wired as its scene would wire them.
/// Art is blank placeholders and every sound a silent clip.
/// </summary>
public static class Levels {
	/// <summary>The names that the start takes, in the order of Application.LoadLevel's indexes.</summary>
	public static readonly string[] names = { "0", "1", "sprite", "audio", "stats", "storage" };
	/// <summary>
	/// One 512 by 512 blank atlas is shared by every group, so a group's sprites must fit on it: at
	/// size 32 it holds 16 rows of 16, at size 64 8 rows of 8.
	/// </summary>
	static Texture2D atlas = new Texture2D(512, 512);

	/// <summary>
	/// Clears first, so registering again does not add the levels twice. The order must match
	/// names: the level at index i is the one names[i] loads.
	/// </summary>
	public static void Register() {
		Engine.levels.Clear();
		Engine.levels.AddRange(new Action[] { Menu, Game, SpriteExample, AudioExample, StatsExample, StorageExample });
	}

	static GameObject Make(string name, Vector3 position, params Type[] components) {
		GameObject o = new GameObject(name, components);
		o.transform.position = position;
		return o;
	}

	static GameObject Prefab(string name, string tag, params Type[] components) {
		GameObject o = Make(name, Vector3.zero, components);
		o.tag = tag;
		// Marked as a prefab, so it serves as a template to copy rather than a live object.
		o.isPrefab = true;
		return o;
	}

	static GameObject Attach(GameObject o, Transform parent, Vector3 localPosition) {
		o.transform.parent = parent;
		o.transform.localPosition = localPosition;
		return o;
	}

	static AudioClip Clip(string name) {
		return new AudioClip(name, 0.5f);
	}

	static GameObject Sound(string name) {
		GameObject o = Make(name, Vector3.zero, typeof(AudioSource));
		o.audio.clip = Clip(name);
		return o;
	}

	/// <summary>A sprite group on a blank atlas: sprites of one size on a grid, each named by its text.</summary>
	static fgSpriteGroup Group(string name, int size, string[] spriteNames) {
		fgSpriteGroup group = Make(name, Vector3.zero).AddComponent<fgSpriteGroup>();
		group.atlas = atlas;
		// Sprites fill the atlas row by row, and i % perRow and i / perRow are whole-number steps
		// taken before scaling. At size 32, perRow is 16, so sprite 17 sits at pixel (32, 32),
		// which is uv (0.0625, 0.0625) with width and height 0.0625.
		int perRow = atlas.width / size;
		group.uvRectangles = new Rect[spriteNames.Length];
		group.textureData = new fgSpriteGroup.TextureData[spriteNames.Length];
		for (int i = 0; i < spriteNames.Length; i++) {
			float u = i % perRow * size, v = i / perRow * size;
			// The uv rectangles are fractions of the atlas; the crop rectangles are in pixels.
			group.uvRectangles[i] = new Rect(u / atlas.width, v / atlas.height, (float)size / atlas.width, (float)size / atlas.height);
			group.textureData[i] = new fgSpriteGroup.TextureData();
			group.textureData[i].name = spriteNames[i];
			group.textureData[i].cropRect = new Rect(u, v, size, size);
		}
		return group;
	}

	/// <summary>A glyph for each printable ASCII character, 32 pixels square.</summary>
	static fgSpriteGroup Font() {
		// The 95 glyphs cover character codes 32 (space) to 126, so a character's index is its
		// code minus 32. At 32 pixels they take six rows of the atlas.
		string[] glyphs = new string[95];
		for (int i = 0; i < glyphs.Length; i++)
			glyphs[i] = ((char)(32 + i)).ToString();
		return Group("font", 32, glyphs);
	}

	static GameObject Text(fgSpriteGroup font, string name, string text, float size, Vector3 position, params Type[] components) {
		GameObject o = Make(name, position, typeof(fgSpriteTextMesh));
		fgSpriteTextMesh mesh = o.GetComponent<fgSpriteTextMesh>();
		mesh.SpriteGroup = font;
		mesh.Size = size;
		mesh.Text = text;
		foreach (Type type in components)
			o.AddComponent(type);
		return o;
	}

	/// <summary>A label that flies in; its collider covers its text, so it can be clicked.</summary>
	static GameObject FlyIn(fgSpriteGroup font, string name, string text, float size, Vector3 position) {
		GameObject o = Text(font, name, text, size, position, typeof(BoxCollider), typeof(FlyInLabelBehaviour));
		// The box is 0.32 × size wide per character and 0.32 × size high, so "Start game" at size
		// 40 gives 128 by 12.8, and 10 deep.
		o.GetComponent<BoxCollider>().size = new Vector3(text.Length * 0.32f * size, 0.32f * size, 10);
		return o;
	}

	static GameObject NewCamera(string name, Vector3 position) {
		return Make(name, position, typeof(Camera));
	}

	static GameObject Plane(string name, Transform parent, float depth, params Type[] components) {
		// The plane is attached after it is made, so its depth is measured from the parent camera.
		// The flash plane at 300 under a camera at z -100 sits at world z 200.
		GameObject o = Attach(Make(name, Vector3.zero, components), parent, new Vector3(0, 0, depth));
		o.AddComponent<MeshRenderer>();
		return o;
	}

	static GameObject Energy(fgSpriteGroup font, Transform parent) {
		GameObject o = Text(font, "HUDEnergy", "", 40, Vector3.zero, typeof(HUDEnergyBehaviour));
		o.GetComponent<fgSpriteTextMesh>().SpriteAnchor = fgSpriteMesh.Anchor.UpperLeft;
		// The offset is local to the camera, so the label moves with it.
		return Attach(o, parent, new Vector3(-140, 90, 100));
	}

	/// <summary>The heart, with what it plays and spawns, and the wave that beats from it.</summary>
	static GameObject Heart(fgSpriteGroup font, GameObject mainCamera) {
		GameObject o = Make("heart", Vector3.zero, typeof(MeshRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(HeartBehaviour));
		o.GetComponent<BoxCollider>().size = new Vector3(12, 12, 12);
		o.audio.clip = Clip("beat");
		HeartBehaviour heart = o.GetComponent<HeartBehaviour>();
		heart.mainCamera = mainCamera.camera;
		heart.pointsSpritePrefab = Text(font, "pointsSprite", "", 42, Vector3.zero, typeof(PointsSpriteBehaviour));
		// Text makes an ordinary object, and this flag turns it into a prefab afterwards.
		heart.pointsSpritePrefab.isPrefab = true;
		heart.gameOverPrefab = Text(font, "gameOver", "GAME OVER", 200, Vector3.zero, typeof(AudioSource), typeof(GameOverBehaviour));
		heart.gameOverPrefab.audio.clip = Clip("gameOver");
		heart.gameOverPrefab.isPrefab = true;
		heart.heartBulletPrefab = Bullet("heartBullet", "HeartBullet", typeof(HeartBulletBehaviour));
		// The sounds are plain objects in the scene, not prefabs.
		heart.wziuuSound = Sound("wziuu");
		heart.szczauSound = Sound("szczau");
		heart.flatoutSound = Sound("flatout");
		heart.startSound = Sound("start");

		GameObject wave = Make("wave", Vector3.zero, typeof(MeshRenderer), typeof(WaveBehaviour));
		wave.GetComponent<WaveBehaviour>().heart = o;
		wave.GetComponent<WaveBehaviour>().hitSounds = new AudioClip[] { Clip("hit0"), Clip("hit1"), Clip("hit2") };
		return o;
	}

	/// <summary>Bullets fly in the plane of the screen; their colliders are deep, to reach the aliens in front.</summary>
	static GameObject Bullet(string name, string tag, Type behaviour) {
		GameObject o = Prefab(name, tag, typeof(MeshRenderer), typeof(BoxCollider), behaviour);
		// At 200 deep around z 0, the box reaches from z -100 to 100, while the bullets stay in
		// the plane of the screen.
		o.GetComponent<BoxCollider>().size = new Vector3(4, 4, 200);
		return o;
	}

	static void Menu() {
		fgSpriteGroup font = Font();
		GameObject camera = NewCamera("MainCamera", new Vector3(0, 0, -100));
		Energy(font, camera.transform);
		Heart(font, camera);
		Plane("flashPlane", camera.transform, 300, typeof(FlashPlaneBehaviour));
		GameObject title = FlyIn(font, "title", "Tap the points", 60, new Vector3(0, 50, 0));
		GameObject start = FlyIn(font, "stmStartGame", "Start game", 40, new Vector3(0, 0, 0));
		GameObject exit = FlyIn(font, "stmExitGame", "Exit game", 40, new Vector3(0, -40, 0));
		// Labels come in from alternating sides. The next field links title to start and start to
		// exit; exit's next stays unset.
		title.GetComponent<FlyInLabelBehaviour>().deltax = -300;
		title.GetComponent<FlyInLabelBehaviour>().next = start;
		start.GetComponent<FlyInLabelBehaviour>().deltax = 300;
		start.GetComponent<FlyInLabelBehaviour>().next = exit;
		exit.GetComponent<FlyInLabelBehaviour>().deltax = -300;
		Make("menu", Vector3.zero, typeof(MainMenuBehaviour)).GetComponent<MainMenuBehaviour>().initLabel = title;
	}

	static void Game() {
		fgSpriteGroup font = Font();
		// At x 10000, this camera and the HUD attached to it sit far from the play area at the
		// origin.
		GameObject gui = NewCamera("GUICamera", new Vector3(10000, 0, -100));
		Energy(font, gui.transform);
		GameObject points = Text(font, "HUDPoints", "", 40, Vector3.zero, typeof(HUDPointsBehaviour));
		points.GetComponent<fgSpriteTextMesh>().SpriteAnchor = fgSpriteMesh.Anchor.UpperRight;
		Attach(points, gui.transform, new Vector3(140, 90, 100));

		GameObject camera = NewCamera("MainCamera", new Vector3(0, 0, -100));
		MainCameraBehaviour main = camera.AddComponent<MainCameraBehaviour>();
		main.backgroundPlane = Plane("background", camera.transform, 2000);
		main.pointPrefab = Prefab("point", "Point", typeof(MeshRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(PointBehaviour));
		main.pointPrefab.GetComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		// The energy text is a child of the point prefab, so each copied point gets its own, one
		// unit nearer the cameras at z -100.
		Attach(Text(font, "energy", "", 30, Vector3.zero), main.pointPrefab.transform, new Vector3(0, 0, -1));
		main.alienPrefab = Prefab("alien", "Alien", typeof(MeshRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(AlienBehaviour));
		main.alienPrefab.GetComponent<BoxCollider>().size = new Vector3(20, 20, 20);
		main.alienPrefab.audio.clip = Clip("alienHit");
		AlienBehaviour alien = main.alienPrefab.GetComponent<AlienBehaviour>();
		alien.alienBulletPrefab = Bullet("alienBullet", "AlienBullet", typeof(AlienBulletBehaviour));

		GameObject heart = Heart(font, camera);
		// This must follow Heart, because the alien reuses the prefab the heart made, so both
		// spawn the same points sprite.
		alien.pointsSpritePrefab = heart.GetComponent<HeartBehaviour>().pointsSpritePrefab;
		for (int i = 0; i < 3; i++)
			Make("impulse" + i, new Vector3(i * 150, 0, 400), typeof(ImpulseBehaviour)).GetComponent<ImpulseBehaviour>().camera = camera;
		Plane("flashPlane", camera.transform, 300, typeof(FlashPlaneBehaviour));
	}

	static void SpriteExample() {
		fgSpriteGroup font = Font();
		fgSpriteGroup sprites = Group("sprites", 64, new string[] { "button", "frame1", "frame2", "frame3" });
		NewCamera("MainCamera", new Vector3(0, 0, -100));
		fgSpriteMesh button = Make("button", new Vector3(0, -50, 0), typeof(fgSpriteMesh), typeof(BoxCollider)).GetComponent<fgSpriteMesh>();
		button.SpriteGroup = sprites;
		// The collider matches the 64-pixel sprite.
		button.GetComponent<BoxCollider>().size = new Vector3(64, 64, 10);
		Attach(Text(font, "label", "Stop!", 50, Vector3.zero), button.transform, new Vector3(0, 0, -1));

		fgSpriteAnimation animation = Make("animated", new Vector3(0, 50, 0), typeof(fgSpriteAnimation)).GetComponent<fgSpriteAnimation>();
		animation.GetComponent<fgSpriteMesh>().SpriteGroup = sprites;
		fgSpriteAnimation.AnimationObject spin = new fgSpriteAnimation.AnimationObject();
		spin.type = fgSpriteAnimation.AnimationObject.Type.Loop;
		// Frames index the sprites group: 1 to 3 are frame1 to frame3, which skips the button at
		// 0.
		spin.frames.AddRange(new int[] { 1, 2, 3 });
		animation.animations.Add(spin);
		animation.playAutomatically = 0;

		fgSpriteExample example = Make("example", Vector3.zero, typeof(fgSpriteExample)).GetComponent<fgSpriteExample>();
		example.mySpriteMeshButton = button;
		example.myAnimatedSpriteMesh = animation.GetComponent<fgSpriteMesh>();
		example.clickSound = Clip("click");
	}

	static void AudioExample() {
		fgAudioExample example = Make("example", Vector3.zero, typeof(fgAudioExample)).GetComponent<fgAudioExample>();
		example.singleAudioClip = Clip("single");
		example.multipleAudioClips = new AudioClip[] { Clip("random0"), Clip("random1"), Clip("random2") };
		example.music = Clip("music");
	}

	static void StatsExample() {
		Make("example", Vector3.zero, typeof(fgStatsExample));
	}

	static void StorageExample() {
		Make("example", Vector3.zero, typeof(fgStorageExample));
	}
}
