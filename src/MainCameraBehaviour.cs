/*
 * Scrolls the camera and background sideways while the static move flag is set, and keeps spawning
 * pickups ahead of the view. Each spawn is placed 40 to 80 units right of the previous one, on a
 * sine path. Every fifth spawn is an alien; the others are rings of 1 to 3 points.
 */
using UnityEngine;

public class MainCameraBehaviour : MonoBehaviour {
	private const float minDistance = 40f;
	private const float maxDistance = 80f;
	private const float maxPoints = 3.0f;
	private const float maxEnergy = 5.0f;
	private const float minRadius = 20f;
	private const float maxRadius = 40f;
	private const float minY = -80f;
	private const float maxY = 80f;
	private const int everyNthIsAlien = 5;
	
	public static GameObject instance;
	/// <summary>
	/// Start resets this to false, so the camera stays still until something sets it true.
	/// </summary>
	public static bool move = false;
	
	public GameObject pointPrefab;
	public GameObject alienPrefab;
	public GameObject backgroundPlane;
	
	private int sequence;
	private float lastPrefabPos;
	public static float speedConst;
	private float textureOffset = 0.0f;

	private void instantiatePrefab() {
		sequence++;
		
		float x = lastPrefabPos + Random.Range (minDistance, maxDistance);
		float radius = Random.Range (minRadius, maxRadius);
		// Keeping the centre within maxY minus radius keeps every point of the ring inside the -80
		// to 80 band.
		float y = Mathf.Sin (x / 2) * (maxY - radius);
		
		// With r in [0,1], 3 / (r+1)^5 ranges from 0.09375 to 3, so the ceiling is 1 to 3 and
		// favours 1; for example, r = 0.5 gives 3 / 7.59 = 0.40, which becomes 1.
		int energy = (int) Mathf.Ceil(1.0f / Mathf.Pow(Random.Range(0.0f, 1.0f) + 1.0f, 5.0f) * maxPoints);
		
		if (sequence % everyNthIsAlien == 0) {
			GameObject alien = (GameObject) Instantiate(alienPrefab);
			alien.transform.position = new Vector3(x, y, -50.0f);
			alien.GetComponent<AlienBehaviour>().maxEnergy = (int) maxEnergy;
		} else {
			int points = (int) Mathf.Ceil(1.0f / Mathf.Pow(Random.Range(0.0f, 1.0f) + 1.0f, 5.0f) * maxPoints);
			float offset = Random.Range (0f, Mathf.PI * 2);
			// Points is at least 1, so the points are spread evenly around the circle; 3 points
			// are 120 degrees apart, starting at a random angle.
			float angleDiff = Mathf.PI * 2 / points;
			for (int i = 0; i < points; i++) {
				float nx = x + Mathf.Cos (offset) * radius;
				float ny = y + Mathf.Sin (offset) * radius;
				offset += angleDiff;
				GameObject point = (GameObject) Instantiate(pointPrefab);
				point.transform.position = new Vector3(nx, ny);
				point.GetComponent<PointBehaviour>().initEnergy = energy;
			}
		}
		
		lastPrefabPos = x;
	}

	// Use this for initialization
	void Start () {
		move = false;
		instance = gameObject;
		lastPrefabPos = -100.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (move) {
			float distance = (WaveBehaviour.speed + speedConst) * Time.deltaTime;
			transform.Translate (distance, 0.0f, 0.0f);

			// A texture offset of 1 is one full repeat, so the background scrolls one tile for
			// every 150 units the camera travels.
			textureOffset += distance / 150.0f;
			backgroundPlane.renderer.material.SetTextureOffset("_MainTex", new Vector2(textureOffset, 0.0f));

			// The extra speed grows by 0.001 per second of play.
			speedConst += Time.deltaTime / 1000.0f;
		}

		Vector3 screenSpace = camera.WorldToScreenPoint(new Vector3(lastPrefabPos, 0.0f, 0.0f));

		// At most one spawn per frame, made while the last spawn is still left of the screen's
		// right edge, so spawns stay just ahead of the view.
		if (screenSpace.x < Screen.width) {
			instantiatePrefab ();
		}
	}
}
