using UnityEngine;

public class HUDPointsBehaviour : MonoBehaviour {
	private static int points;
	public static int Points {
		get {
			return points;
		}
		set {
			points = value;
			// D6 pads to six digits, e.g. 1200 shows as "001200". Start must set instance before
			// the first assignment.
			instance.GetComponent<fgSpriteTextMesh>().Text = points.ToString("D6");
			instance.renderer.material.SetColor("_Color", new Color(255,255,255,1));
		}
	}
	private static GameObject instance;
	// Use this for initialization
	void Start () {
		instance = gameObject;
		Points = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
