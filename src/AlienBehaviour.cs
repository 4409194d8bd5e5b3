/*
 * Runs one enemy alien that swings idly, drifts, and attacks the heart once per wave phase. It
 * depends on shared static state: WaveBehaviour.speed, phaseCounter, radius and instance;
 * HeartBehaviour.instance; and MainCameraBehaviour. Update switches between Idle and Attack. In
 * Attack it aims and fires one alienBulletPrefab, then drops back to Idle. OnCollisionEnter spends
 * energy on each "HeartBullet" hit. At zero energy it awards points and player energy, spawns a
 * points sprite, and grows the alien until Update destroys it. Leaving the camera's left edge also
 * destroys it.
 */
using UnityEngine;

public class AlienBehaviour : MonoBehaviour {
	public int maxEnergy = 5;
	public GameObject alienBulletPrefab;
	public GameObject pointsSpritePrefab;

	enum AlienMode {
		Idle, Attack
	}

	const float SwingAngle = 15;

	private float angle;
	private float angleTo;

	private int energy;
	private float scale;
	private float scaleTo;

	private int lastPhase = -1;
	private float nextTime;

	void calcNextTime(){
		// Fire cooldown is 100/speed seconds; a wave speed of 20 allows one shot every 5 seconds.
		nextTime = Time.time+100/WaveBehaviour.speed;
	}

	// Use this for initialization
	void Start () {
		calcNextTime();
		energy = maxEnergy;
		angle = 0;
		angleTo = SwingAngle;
		scale = scaleTo = 1.5f;

		mode = AlienMode.Idle;
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag.Equals("HeartBullet")) {
			// Once energy is zero, further hits are ignored and the bullet is left alive.
			if(energy>0){
				Destroy(collision.gameObject);
				energy--;
				if(energy == 0){
					GameObject points = (GameObject)Instantiate(pointsSpritePrefab);
					points.transform.position = transform.position;
					points.transform.Translate(0,5,2);
					// Reward is maxEnergy*250, so the default maxEnergy of 5 gives 1250 points.
					points.GetComponent<fgSpriteTextMesh>().Text = ""+maxEnergy*250;
					HUDPointsBehaviour.Points += maxEnergy*250;
					HUDEnergyBehaviour.Energy += 15;
				}
				// A killing hit makes the alien grow toward 4 from its current size; any other hit
				// pops it to 2, and it eases back to 1.5.
				scaleTo = energy==0?4:1.5f;
				scale = energy==0?scale:2;
				// Pitch rises 0.5 per hit taken; with maxEnergy 5 the last hit plays at pitch 3.5.
				audio.pitch = 1+(maxEnergy-energy)*0.5f;
				audio.Play();
			}
		}
	}

	AlienMode mode;
	// Update is called once per frame
	void Update () {
		if (energy > 0) {
			switch (mode) {
			case AlienMode.Idle:
				// Reversing the target once it is reached swings the angle back and forth between
				// +15 and -15 degrees.
				if(Mathf.Abs(Mathf.DeltaAngle(angle,angleTo))<0.01f){
					angleTo = -angleTo;
				}
				if(WaveBehaviour.instance != null){
					// Attacks at most once per phase increment. The squared-distance test means
					// within about 8.66 times the wave radius (sqrt of 75).
					if(WaveBehaviour.phaseCounter > lastPhase){
						if((transform.position - WaveBehaviour.instance.transform.position).sqrMagnitude < Mathf.Pow(WaveBehaviour.radius,2)*75){
							lastPhase = WaveBehaviour.phaseCounter;
							mode = AlienMode.Attack;
						}
					}
				}
				break;
			case AlienMode.Attack:
				if(HeartBehaviour.instance != null){
					Vector2 look = HeartBehaviour.instance.transform.position - transform.position;
					angleTo = Mathf.Atan2(look.y,look.x) * Mathf.Rad2Deg + 90;
					// The alien stays in Attack until it is within 4 degrees of the aim and the
					// cooldown has passed.
					if(Mathf.Abs(Mathf.DeltaAngle(angle,angleTo))<4){
						if(Time.time > nextTime){
							calcNextTime();
							GameObject bullet = (GameObject)Instantiate(alienBulletPrefab);
							bullet.transform.position = transform.position;
							bullet.transform.localRotation = transform.localRotation;
							mode = AlienMode.Idle;
							angleTo = SwingAngle;
						}
					}
				}

				break;
			}
		}
		// Turning is faster in Attack (rate 4) than in Idle (1.5).
		angle = Mathf.LerpAngle(angle, angleTo, Time.deltaTime * ((mode==AlienMode.Attack)?4:1.5f));
		// Moving forward along local -z happens only while idle and near the swing target;
		// otherwise it slides along +x.
		if (mode== AlienMode.Idle && Mathf.Abs(Mathf.DeltaAngle(angle,angleTo))<5) {
			transform.Translate(0,0, -(WaveBehaviour.speed+MainCameraBehaviour.speedConst) * Time.deltaTime * 0.7f);
		}else{
			transform.localPosition += new Vector3((WaveBehaviour.speed+MainCameraBehaviour.speedConst) *Time.deltaTime *0.7f,0,0);
		}
		transform.localRotation = Quaternion.Euler(angle,270,90);

		scale = Mathf.Lerp(scale,scaleTo,Time.deltaTime*5);
		// A dying alien is removed once its growth is within 0.1 of 4.
		if(Mathf.Abs(scale-scaleTo)<0.1f && energy <= 0){
			Destroy(gameObject);
			return;
		}
		transform.localScale = new Vector3(scale,scale,scale);
		Vector3 a = MainCameraBehaviour.instance.camera.WorldToViewportPoint(transform.position);
		// The alien is removed once it is more than 10% past the viewport's left edge.
		if (a.x < -0.1) {
			Destroy(gameObject);
		}
	}
}
