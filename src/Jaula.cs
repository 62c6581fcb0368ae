/*
 * Lets Gordin disarm this object by holding the interaction button within 5 units. Progress rises
 * by 0.01 per fixed step on the shared fill image, and at 1 it adds 1000 forest life, plays the
 * completion sound and destroys the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Jaula : MonoBehaviour {

	public float desarme;

	void FixedUpdate () {
		if (Vector3.Distance(transform.position, ControladorGordin.Singleton.transform.position) < 5f && Input.GetButton("InteracaoGordin")) {
			if (desarme >= 1) {
				ControladorGordin.Singleton.interagindo = false;
				ControladorJogo.Singleton.vidaFloresta += 1000f;
				ControladorAudio.Singleton.Complete();
				Destroy(this.gameObject);
			} else {
				if (!ControladorGordin.Singleton.interagindo) {
					ControladorGordin.Singleton.interagindo = true;
				}
				desarme += 0.01f;
				ControladorGordin.Singleton.interacao.fillAmount = desarme;
			}
		} else {
			// Any step without both proximity and the button resets progress.
			desarme = 0;
		}
	}
}
