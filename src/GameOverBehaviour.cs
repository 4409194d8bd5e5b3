/*
 * Shows a game-over text that eases in by growing smaller and opaque, plays a sound once it
 * settles, then waits for a click or touch to ease it back out and load level 0.
 */
using UnityEngine;

public class GameOverBehaviour : MonoBehaviour {
	private float frame;
	private float frameTo;
	private bool animate = true;

	// Use this for initialization
	void Start () {
		frame = 0.0f;
		frameTo = 1.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (animate)
		{
			// Lerping by a fixed fraction each frame only approaches the target, so the check
			// below uses a 0.001 tolerance instead of equality.
			frame = Mathf.Lerp(frame, frameTo, Time.deltaTime * 4);
			if (Mathf.Abs(frame - frameTo) < 0.001f) {
				if (frameTo == 0.0f) {
					Application.LoadLevel (0);
				}
				audio.Play ();
				frameTo = 0.0f;
				animate = false;
			}

			GetComponent<fgSpriteTextMesh>().Size = 200 - 150 * frame;

			renderer.material.SetColor ("_Color", new Color(255.0f, 255.0f, 255.0f, frame));
		}

		if (Input.GetMouseButtonDown(0))
		{
			animate = true;
		}

		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				animate = true;
			}
		}
	}
}
