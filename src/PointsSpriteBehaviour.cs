using UnityEngine;

public class PointsSpriteBehaviour : MonoBehaviour {
	private float frame;
	// Use this for initialization
	void Start () {
		frame = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Lives half a second, as frame goes 0 to 1 at 2 per second, growing from size 42 to 62
		// while fading out.
		frame += Time.deltaTime*2f;
		if(frame>1) {
			DestroyObject(gameObject);
			return;
		}
		GetComponent<fgSpriteTextMesh>().Size = 42+frame*20;
		transform.Translate(0, Time.deltaTime*5, 0);
		renderer.material.SetColor("_Color", new Color(255,255,255, 1-frame));
	}
}
