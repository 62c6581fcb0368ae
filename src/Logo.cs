/*
 * Button handlers that swap this logo for the next one, or load scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logo : MonoBehaviour {

	public Image proxLogo;

	public void TrocarLogo() {
		gameObject.SetActive(false);
		proxLogo.gameObject.SetActive(true);
	}

	public void CarregarCena() {
		Application.LoadLevel(1);
	}
}
