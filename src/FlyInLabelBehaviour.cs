/*
 * Slides a label in from an offset of deltax along x while fading it in. Once its fade is past
 * halfway it enables the next label, so a chain of labels appears one after another.
 */
using UnityEngine;

public class FlyInLabelBehaviour : MonoBehaviour {
	public float deltax;
	private Vector3 positionTo;
	private Vector3 position;
	private float alpha;
	private float alphaTo;
	public GameObject next;
	
	// Use this for initialization
	void Start () {
		position = positionTo = transform.position;
		position.x += deltax;
		alpha = 0;
		alphaTo = 1;
		renderer.material.SetColor("_Color", new Color(255,255,255, alpha));
		transform.position = position;
		// Starts disabled and animates only after another script enables it, such as the previous
		// label in the chain or the main menu.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		position = Vector3.Lerp(position, positionTo, Time.deltaTime*3);
		alpha = Mathf.Lerp(alpha, alphaTo, Time.deltaTime*3);
		if(next != null && Mathf.Abs(alpha-alphaTo)<0.5)
			next.GetComponent<FlyInLabelBehaviour>().enabled = true;
		transform.position = position;
		renderer.material.SetColor("_Color", new Color(255,255,255, alpha));
	}
}
