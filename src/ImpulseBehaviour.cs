/*
 * Moves an impulse marker left at a rate tied to the wave speed and traces a heartbeat-shaped
 * curve from the shared phase. When the marker leaves on the left it is recycled to just past the
 * right edge at a new random vertical offset.
 */
using UnityEngine;

public class ImpulseBehaviour : MonoBehaviour {
	public GameObject camera;
	public static float phase;
	private float y;
	// Use this for initialization
	void Start () {
		phase = 0;
		y = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 p = transform.position;
		Vector3 p2 = camera.camera.WorldToViewportPoint(p);
		if(p2.x < -0.5f) {
			y = Random.Range(-50f, 50f);
			p2 = camera.camera.ViewportToWorldPoint(new Vector3(1.4f, 0, 0));
			p = new Vector3(p2.x, p.y, p.z);
		} else if(p2.x < -0.1f) {
			p.z = 1500;
		} else if(p2.x < 1.1f) {
			p.z = 400;
		}
		p.x -= Time.deltaTime*WaveBehaviour.speed*2;
		phase += Time.deltaTime*WaveBehaviour.speed/10;
		p.y = (Mathf.Pow(Mathf.Sin(phase-2.1f), 30)*2 + Mathf.Sin((phase-4f)*7)/4)*Mathf.Pow(Mathf.Sin((phase-4f)/2), 30)*WaveBehaviour.speed/2 + y;
		transform.position = p;
	}
}
