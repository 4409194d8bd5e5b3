using UnityEngine;

public class AlienBulletBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Time.deltaTime*WaveBehaviour.speed*(-1),0,0);
		Vector3 a = MainCameraBehaviour.instance.camera.WorldToViewportPoint(transform.position);
		// Despawn once 10% of the view beyond any edge.
		if (a.x < -0.1 || a.y < -0.1 || a.x > 1.1 || a.y >1.1) {
			Destroy(gameObject);
		}
	}
}
