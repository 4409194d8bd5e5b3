using UnityEngine;

public class FlashPlaneBehaviour : MonoBehaviour {
	public static float alphaTo;
	private float alpha;
	// Use this for initialization
	void Start () {
		alpha = alphaTo = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// The flash eases toward alphaTo. Once within 0.01 of it, both reset to 0, so setting
		// alphaTo = 1 gives one flash that then cuts off.
		alpha = Mathf.Lerp(alpha, alphaTo, Time.deltaTime*10);
		if(Mathf.Abs(alpha-alphaTo)<0.01) {
			alpha = alphaTo = 0;
		}
		renderer.material.SetColor("_Color", new Color(255,255,255, alpha));
		transform.localScale = new Vector3(100*alpha, 1, 20);
	}
}
