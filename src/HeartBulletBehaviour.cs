using UnityEngine;

public class HeartBulletBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The bullet moves along local -x at 15 times the wave speed and is removed once it leaves
		// the main camera's viewport.
		transform.Translate(Time.deltaTime*WaveBehaviour.speed*-15f, 0, 0);
		Vector3 p = MainCameraBehaviour.instance.camera.WorldToViewportPoint(transform.position);
		if(p.x < 0 || p.y < 0 || p.x > 1 || p.y > 1) {
			DestroyObject(gameObject);
		}
	}
}
