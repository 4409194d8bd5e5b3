/*
 * A tappable point that blinks each time the expanding wave reaches it and shows its remaining
 * energy. Once its energy runs out it grows to scale 10. It is destroyed after its hit sound ends,
 * or as soon as it scrolls off the left of the screen.
 */
using UnityEngine;

public class PointBehaviour : MonoBehaviour {
	private const float scaleDie = 10;
	public float alpha;
	public float alphaTo;
	private int lastPhase = -1;
	public int initEnergy;
	private int energy;
	public int Energy {
		get {
			return energy;
		}
		set {
			energy = value;
			// The scaleTo check ensures the dying transition starts only once, even if Energy is
			// set again.
			if(energy <= 0 && scaleTo != scaleDie) {
				alphaTo = 1;
				scaleTo = scaleDie;
			}
			// The count is shown only above 1, so a point with one hit left shows no number.
			transform.GetChild(0).GetComponent<fgSpriteTextMesh>().Text = (energy > 1) ? energy.ToString(): string.Empty;
		}
	}
	private float scale = 1;
	private float scaleTo = 1;
	
	private static int lastNoteMode = 0;
	private static int lastNote = 0;
	// Use this for initialization
	void Start () {
		alphaTo = alpha = 0;
		Energy = initEnergy;
		this.audio.clip = WaveBehaviour.instance.GetComponent<WaveBehaviour>().hitSounds[0];
	}
	
	// Update is called once per frame
	void Update () {
		if(MainCameraBehaviour.instance.camera.WorldToViewportPoint(transform.position).x < -0.1) {
			DestroyObject(gameObject);
			return;
		}
		
		// The point blinks at most once per wave cycle; lastPhase records the cycle. The distance
		// test compares against radius squared times 75, which means radius times about 8.66.
		if(WaveBehaviour.instance && scaleTo != scaleDie && WaveBehaviour.phaseCounter > lastPhase && (transform.position - WaveBehaviour.instance.transform.position).sqrMagnitude < Mathf.Pow(WaveBehaviour.radius, 2) * 75) {
			lastPhase = WaveBehaviour.phaseCounter;
			alphaTo = 1;
		}
		alpha = Mathf.Lerp(alpha, alphaTo, Time.deltaTime*40);
		if(alpha >= 1) {
			alphaTo = 0;
		}
		scale = Mathf.Lerp(scale, scaleTo, Time.deltaTime*5);
		// The point is destroyed once scale has reached 10 and its hit sound has finished. Lerp
		// only approaches its target, so the scale is compared approximately.
		if(scaleTo == scaleDie && Mathf.Approximately(scale, scaleTo) && !audio.isPlaying) {
			DestroyObject(gameObject);
		} else {
		transform.localScale = new Vector3(scale, scale, scale);
		renderer.material.SetColor("_Color", new Color(255,255,255, alpha));
		transform.GetChild(0).renderer.material.SetColor("_Color", new Color(0,0,0, alpha));
		}
	}
}
