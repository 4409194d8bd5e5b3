/*
 * Holds the player's energy in a static capped at 200 and shows it as a row of dots on the HUD
 * object that registered itself in Start.
 */
using UnityEngine;

public class HUDEnergyBehaviour : MonoBehaviour {
	private const int maxEnergy = 200;
	private static int energy;
	public static int Energy {
		get {
			return energy;
		}
		set {
			energy = Mathf.Min(maxEnergy, value);
			if(energy < 0) {
				Application.LoadLevel(Application.loadedLevel);
			}
			string txt = string.Empty;
			// energy/10 is integer division, so an energy of 33 gives 3 dots.
			for(int i=0; i<Mathf.Ceil(energy/10); i++)
				txt+=".";
			instance.GetComponent<fgSpriteTextMesh>().Text = txt;
		}
	}
	public static GameObject instance;
	// Use this for initialization
	void Start () {
		instance = gameObject;
		Energy = 33;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
