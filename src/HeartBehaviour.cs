/*
 * Drives the player's heart. Tapping a Point moves the heart there, scores 100, adds energy and
 * speeds up the wave, while tapping an Alien fires a heart bullet toward it. Energy is lost when
 * an alien bullet hits the settled heart or when the heart drifts past the left screen edge.
 * Running out spawns the game-over object and removes the heart. The heart's pulse follows
 * beattime, which WaveBehaviour resets on each wave cycle.
 */
using UnityEngine;

public class HeartBehaviour : MonoBehaviour {
	public Camera mainCamera;
	public GameObject pointsSpritePrefab;
	public GameObject gameOverPrefab;
	public GameObject wziuuSound;
	public GameObject szczauSound;
	public GameObject flatoutSound;
	public GameObject startSound;
	public GameObject heartBulletPrefab;
	public static GameObject instance;
	public static float beattime;
	
	private Color color;
	private Color color2;
	private Color colorTo;
	private GameObject lastPoint;
	private Vector3 gotoPos;
	
	// Use this for initialization
	void Start () {
		// The heart starts at 5% of the viewport width, vertically centred, at its own depth.
		gotoPos = mainCamera.ViewportToWorldPoint(new Vector3(0.05f, 0.5f, 0));
		gotoPos.z = transform.position.z;
		transform.position = gotoPos;
		
		instance = gameObject;
		color = colorTo = new Color(1, 1, 255, 1);
	}
	
	/// <summary>
	/// Subtracts only while energy stays above minus. Otherwise it takes the game-over branch,
	/// which stops the camera and wave, destroys the heart and flashes the screen. Passing false
	/// for playSound skips the flash and sound on an ordinary loss.
	/// </summary>
	private void decreaseEnergyBy(int minus, bool playSound = true) {
		if(HUDEnergyBehaviour.Energy > minus)
			HUDEnergyBehaviour.Energy -= minus;
		else {
			GameObject gameOverObject = (GameObject)Instantiate(gameOverPrefab);
			gameOverObject.transform.parent = GameObject.Find("GUICamera").transform;
			gameOverObject.transform.localPosition = new Vector3(0, 0, 200);
			MainCameraBehaviour.move = false;
			WaveBehaviour.speed = 0;
			DestroyObject(gameObject);
			wziuuSound.audio.Play();
			flatoutSound.audio.Play();
			FlashPlaneBehaviour.alphaTo = 1;
			return;
		}
		
		if(playSound) {
			FlashPlaneBehaviour.alphaTo = 1;
			wziuuSound.audio.Play();
			color = new Color(255, 0, 0, 1);
		}
	}
	
	void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.CompareTag("AlienBullet")) {
			// A hit counts only when the heart is within about 0.32 units of its target, so
			// bullets that reach it while it is moving are ignored.
			if((gotoPos - transform.position).sqrMagnitude < 0.1f) {
				decreaseEnergyBy(50);
				DestroyObject(collision.gameObject);
			}
		}
	}
	
	void handleTouch(TouchPhase tphase, Vector3 tposition) {
		if(tphase == TouchPhase.Began) {
			Ray ray = mainCamera.ScreenPointToRay(tposition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)) {
				if(hit.collider.CompareTag("Point")) {
					PointBehaviour pointBehaviour = hit.collider.gameObject.GetComponent<PointBehaviour>();
					// The point must have energy left and must not be the last point tapped, so
					// tapping the same point twice in a row scores only once.
					if(pointBehaviour.Energy > 0 && lastPoint != hit.collider.gameObject) {
						lastPoint = hit.collider.gameObject;
						GameObject pointsSprite = (GameObject)Instantiate(pointsSpritePrefab);
						pointsSprite.transform.position = hit.collider.transform.position;
						pointsSprite.transform.Translate(0, 5, 2);
						pointsSprite.GetComponent<fgSpriteTextMesh>().Text = "100";
						HUDPointsBehaviour.Points += 100;
						HUDEnergyBehaviour.Energy += 1;
						if(!MainCameraBehaviour.move) {
							MainCameraBehaviour.move = true;
							startSound.audio.Play();
						}
						WaveBehaviour.speed += 1;
						gotoPos = hit.collider.transform.position;
						gotoPos.z = transform.position.z;
						hit.collider.gameObject.audio.Play();
						hit.collider.gameObject.GetComponent<PointBehaviour>().Energy--;
					}
				} else if(hit.collider.CompareTag("Alien")) {
					GameObject projectile = (GameObject)Instantiate(heartBulletPrefab);
					projectile.transform.position = transform.position;
					Vector2 direction = hit.collider.gameObject.transform.position - transform.position;
					float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 90;
					szczauSound.audio.Play();
					projectile.transform.localRotation = Quaternion.Euler(angle, 270, 90);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		beattime += Time.deltaTime;
		// mtime is clamped to 2π, so each wave cycle gives one double-bump pulse and the scale
		// then stays at 1 until beattime is reset.
		float mtime = Mathf.Min(beattime*WaveBehaviour.speed, Mathf.PI*2);
		float scale = 1 + Mathf.Max(0, Mathf.Pow(Mathf.Sin(mtime), 3))*0.2f + Mathf.Max(0, Mathf.Pow(Mathf.Sin(mtime-8), 3))*0.2f;
		transform.localScale = new Vector3(scale, scale, scale);
		transform.position = Vector3.Lerp(transform.localPosition, gotoPos, Time.deltaTime*10);
		
		// When the heart falls behind the left screen edge it is pushed right by Energy*2-50 and
		// charged 50 energy. For example, with 60 energy the target moves 70 units to the right.
		if(transform.position.x < mainCamera.ScreenToWorldPoint(Vector3.zero).x) {
			gotoPos = transform.position + new Vector3(HUDEnergyBehaviour.Energy*2-50, 0, 0);
			decreaseEnergyBy(50);
		}
		
		if(colorTo != color) {
			// Dividing by 100 makes the colour fade very slowly from hit red back to the base
			// colour.
			color = Color.Lerp(color, colorTo, Time.deltaTime/100f);
		}
		
		renderer.material.SetColor("_Color", color);
		HUDEnergyBehaviour.instance.renderer.material.SetColor("_Color", new Color(255,255,255,1));
		HUDEnergyBehaviour.instance.renderer.material.SetColor("_Emmision", new Color(255,255,255,1));

		if(Input.GetMouseButtonDown(0)) {
			handleTouch(TouchPhase.Began,  Input.mousePosition);
		}
		foreach(Touch touch in Input.touches) {
			handleTouch(touch.phase, touch.position);
		}
	}
}
