/*
 * Sets up the main menu. It sets the wave speed to 20, flashes the screen and hooks the start and
 * exit buttons. It keeps the first fly-in label enabled, which starts the label chain.
 */
using UnityEngine;

public class MainMenuBehaviour : MonoBehaviour {
	public GameObject initLabel;
	// Use this for initialization
	void Start () {
		WaveBehaviour.speed = 20;
		GameObject.Find("stmStartGame").GetComponent<fgSpriteTextMesh>().OnButtonClicked += OnStartGameClick;
		GameObject.Find("stmExitGame").GetComponent<fgSpriteTextMesh>().OnButtonClicked += OnEndGameClick;
		FlashPlaneBehaviour.alphaTo = 1;
	}
	
	// Update is called once per frame
	void Update () {
		initLabel.GetComponent<FlyInLabelBehaviour>().enabled = true;
	}
	
	void OnStartGameClick() {
		FlashPlaneBehaviour.alphaTo = 1;
		Application.LoadLevel(1);
	}
	
	void OnEndGameClick() {
		FlashPlaneBehaviour.alphaTo = 1;
		Application.Quit();
	}
}
