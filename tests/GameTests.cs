/*
 * Plays level 0 (the menu) and level 1 (the game) through Host clicks and waits, and checks
 * positions, alphas, sounds, static HUD counters and level changes. Points returns the point
 * objects sorted by x, so index 0 is the leftmost and Last the furthest ahead. A destroyed object
 * compares equal to null, which is how the tests check that points, labels and aliens are gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	static GameObject[] Points() {
		return GameObject.FindGameObjectsWithTag("Point").OrderBy(p => p.transform.position.x).ToArray();
	}

	/// <summary>An alien from the level's prefab, as the main camera spawns them.</summary>
	static GameObject Alien(Vector3 position) {
		// Instantiate makes a live copy of the prefab held by MainCameraBehaviour.
		GameObject alien = (GameObject)Object.Instantiate(GameObject.Find("MainCamera").GetComponent<MainCameraBehaviour>().alienPrefab);
		alien.transform.position = position;
		return alien;
	}

	/// <summary>
	/// A material without "_Color" reports white, so this gives 1 for it.
	/// </summary>
	static float Alpha(GameObject o) { return o.renderer.material.GetColor("_Color").a; }

	[Fact]
	public void MenuLabelsFlyInAndStartGameLoadsLevelOne() {
		Host.Load("0");
		GameObject title = GameObject.Find("title"), start = GameObject.Find("stmStartGame"), exit = GameObject.Find("stmExitGame");
		Host.Run("wait 0.1");
		Assert.True(title.GetComponent<FlyInLabelBehaviour>().enabled);
		Assert.False(exit.GetComponent<FlyInLabelBehaviour>().enabled);
		// After 0.1 s the exit label has not started moving and still sits at its start of -300.
		Assert.Equal(-300, exit.transform.position.x);
		Assert.True(Alpha(GameObject.Find("flashPlane")) > 0);
		Host.Run("wait 3");
		Assert.InRange(exit.transform.position.x, -1, 0);
		// The last argument is a precision of two decimal places, not a tolerance.
		Assert.Equal(1, Alpha(title), 2);
		Assert.Equal(20, WaveBehaviour.speed);
		Assert.Contains("heart: beat", Engine.sounds);

		Host.Click(exit);
		Assert.True(Engine.quit);
		// Engine.quit is static, so it is cleared before the start button is clicked.
		Engine.quit = false;
		Host.Click(start);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CourseSpawnsAheadAndScrollsAfterTheFirstTap() {
		Host.Load("1");
		GameObject camera = GameObject.Find("MainCamera");
		Host.Run("wait 0.5");
		GameObject[] points = Points();
		Assert.NotEmpty(points);
		Assert.All(points, p => Assert.NotNull(p.transform.GetChild(0).GetComponent<fgSpriteTextMesh>()));
		// The camera stays at x = 0 until the first tap.
		Assert.Equal(0, camera.transform.position.x);

		// Tapping the furthest point starts the scroll. After 6 s the leftmost point is gone,
		// aliens exist, and the newest point lies past the right edge of the screen.
		Host.Click(points.Last());
		Host.Run("wait 6");
		Assert.True(camera.transform.position.x > 150);
		Assert.True(GameObject.Find("background").renderer.material.GetTextureOffset("_MainTex").x > 1);
		Assert.True(points[0] == null);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Alien"));
		Assert.True(camera.camera.WorldToScreenPoint(Points().Last().transform.position).x > Screen.width);
	}

	[Fact]
	public void TapOnAPointScoresOnceAndMovesTheHeart() {
		Host.Load("1");
		Host.Run("wait 0.1");
		GameObject point = Points()[0], heart = GameObject.Find("heart");
		point.GetComponent<PointBehaviour>().Energy = 3;
		Host.Click(point);
		Host.Click(point);
		// Two clicks with no wait between them give 100 points and leave the point's label at 2,
		// so only one hit counted.
		Assert.Equal("000100", Host.Text(GameObject.Find("HUDPoints")));
		Assert.Equal(34, HUDEnergyBehaviour.Energy);
		Assert.Equal("2", Host.Text(point.transform.GetChild(0).gameObject));
		Assert.Contains("point: hit0", Engine.sounds);
		GameObject label = GameObject.Find("pointsSprite");
		Assert.Equal("100", Host.Text(label));
		float y = label.transform.position.y;
		Host.Run("wait 0.2");
		Assert.True(label.transform.position.y > y);
		Assert.True(Alpha(label) < 1);
		Host.Run("wait 0.5");
		Assert.True(label == null);
		Assert.True((heart.transform.position - point.transform.position).sqrMagnitude < 0.1f);

		// Energy at 0 kills the point, once its sound has ended and it has grown.
		point.GetComponent<PointBehaviour>().Energy = 0;
		Host.Run("wait 3");
		Assert.True(point == null);
	}

	[Fact]
	public void HeartbeatWrapsTheWaveAndFlashesNearPoints() {
		Host.Load("1");
		GameObject heart = GameObject.Find("heart"), impulse = GameObject.Find("impulse0");
		PointBehaviour near = Points()[0].GetComponent<PointBehaviour>();
		// 350 steps of 0.02 s cover 7 s. The loop tracks the largest heart scale, the brightest
		// flash of the nearest point, and the largest single step of the impulse. A step over 300
		// shows the wave wrapping back round.
		float scale = 0, flash = 0, x = impulse.transform.position.x, jump = 0;
		for (int i = 0; i < 350; i++) {
			Host.Run("wait 0.02");
			scale = Mathf.Max(scale, heart.transform.localScale.x);
			flash = Mathf.Max(flash, near.alpha);
			jump = Mathf.Max(jump, impulse.transform.position.x - x);
			x = impulse.transform.position.x;
			Assert.InRange(WaveBehaviour.radius, 0, WaveBehaviour.radiusMax);
		}
		// 7 or 8 phases in 7 s is about one beat a second, each with one "heart: beat" sound.
		Assert.InRange(WaveBehaviour.phaseCounter, 7, 8);
		Assert.Equal(WaveBehaviour.phaseCounter, Engine.sounds.Count(s => s == "heart: beat"));
		Assert.True(scale > 1.1f);
		Assert.True(flash > 0.9f);
		Assert.True(jump > 300);
	}

	[Fact]
	public void HeartBulletsKillAnAlien() {
		Host.Load("1");
		GameObject alien = Alien(new Vector3(0, 0, -50));
		for (int hit = 1; hit <= 5; hit++) {
			Host.Click(alien);
			Assert.NotNull(GameObject.FindGameObjectsWithTag("HeartBullet").Single());
			Host.Run("wait 0.6");
			// The pitch rises by 0.5 per hit: 1.5 for the first hit, up to 3.5 for the fifth. Host
			// sets the invariant culture, so the float prints with a dot.
			Assert.Contains("alien: alienHit pitch " + (1 + hit * 0.5f), Engine.sounds);
		}
		// Five hits give 1250 points, and energy ends 15 above the 33 it has after the load.
		Assert.Equal(1250, HUDPointsBehaviour.Points);
		Assert.Equal(33 + 15, HUDEnergyBehaviour.Energy);
		Assert.Equal("1250", Host.Text(GameObject.Find("pointsSprite")));
		Host.Run("wait 1");
		Assert.True(alien == null);
	}

	[Fact]
	public void AlienBulletsAndFallingBehindCostEnergy() {
		Host.Load("1");
		HUDEnergyBehaviour.Energy = 150;
		GameObject heart = GameObject.Find("heart");
		Alien(heart.transform.position + new Vector3(60, 40, -50));
		// The loop waits up to 10 s for the first energy change, which must be a loss of exactly
		// 50.
		for (int i = 0; i < 500 && HUDEnergyBehaviour.Energy == 150; i++)
			Host.Run("wait 0.02");
		Assert.Equal(100, HUDEnergyBehaviour.Energy);
		Assert.Equal(0, heart.renderer.material.GetColor("_Color").g, 1);
		Assert.True(Alpha(GameObject.Find("flashPlane")) > 0);
		Assert.Contains("wziuu: wziuu", Engine.sounds);

		Host.Click(Points()[0]);
		// The tap raises energy from 100 to 101. The loop then waits for the 50-point loss from
		// falling behind, and the heart survives it.
		for (int i = 0; i < 1000 && HUDEnergyBehaviour.Energy == 101; i++)
			Host.Run("wait 0.02");
		Assert.Equal(51, HUDEnergyBehaviour.Energy);
		Assert.True(heart != null);
	}

	[Fact]
	public void GameOverFadesInAndAClickReturnsToTheMenu() {
		Host.Load("1");
		Host.Click(Points()[0]);
		// The loop waits up to 20 s for the heart to be gone.
		for (int i = 0; i < 1000 && HeartBehaviour.instance != null; i++)
			Host.Run("wait 0.02");
		GameObject gameOver = GameObject.Find("gameOver");
		Assert.Same(GameObject.Find("GUICamera").transform, gameOver.transform.parent);
		Assert.False(MainCameraBehaviour.move);
		Assert.Equal(0, WaveBehaviour.speed);
		Assert.Equal(34, HUDEnergyBehaviour.Energy);
		Host.Run("wait 2");
		Assert.Equal(1, Alpha(gameOver), 2);
		Assert.Contains("gameOver: gameOver", Engine.sounds);
		Assert.Equal(1, Application.loadedLevel);
		// Any click on the game-over screen returns to level 0 within 2 s.
		Host.Run("click 10 10");
		Host.Run("wait 2");
		Assert.Equal(0, Application.loadedLevel);
	}
}
