/*
 * Grows a wave ring from the heart at a speed set by energy. Each time the radius passes
 * radiusMax, it restarts the ring at the heart, counts a new cycle, resets the heart beat and
 * impulse phase, and plays the heart sound. Once the heart is gone, the wave destroys itself.
 */
using UnityEngine;

public class WaveBehaviour : MonoBehaviour {
	public static float speed;
	public static float radius;
	public static int phaseCounter;
	public AudioClip[] hitSounds;
	public static float radiusMax;
	public static GameObject instance;
    public GameObject heart;
	
	// Use this for initialization
	void Start () {
		transform.position = heart.transform.position;
		// For example, an energy of 33 gives a speed of 26.5.
		speed = HUDEnergyBehaviour.Energy/2f + 10;
		radiusMax = 25;
		radius = 0;
		phaseCounter = 0;
		instance = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(MainCameraBehaviour.move) {
			speed = HUDEnergyBehaviour.Energy/2f + 10;
		}
		radius += Time.deltaTime*speed;
		// A loop rather than an if, so a frame step that overshoots by several radiusMax counts
		// every cycle it passed.
		while(radius > radiusMax) {
            if (heart)
            {
                radius -= radiusMax;
                transform.position = heart.transform.position;
                phaseCounter++;
                HeartBehaviour.beattime = 0;
                ImpulseBehaviour.phase = 0;
                HeartBehaviour.instance.audio.Play();
            }
            else
            {
                DestroyObject(gameObject);
                return;
            }
        }
		transform.localScale = new Vector3(radius, radius, radius);
		transform.Rotate(0, speed, 0);
		renderer.material.SetColor("_Color", new Color(255,255,255, 1-Mathf.Abs(radiusMax/2-radius)/radiusMax));
	}
}
