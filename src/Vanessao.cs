/*
 * Drains forest life by 1 every fixed step while this object exists. Gordin removes it by holding
 * the interaction button within 8 units until progress reaches 1, which restores 300 life.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vanessao : MonoBehaviour {

	public float desarme;

	void FixedUpdate () {
		ControladorJogo.Singleton.vidaFloresta--;
		if (Vector3.Distance(transform.position, ControladorGordin.Singleton.transform.position) < 8f && Input.GetButton("InteracaoGordin")) {
			if (desarme >= 1) {
				ControladorGordin.Singleton.interagindo = false;
				ControladorJogo.Singleton.vidaFloresta += 300f;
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
			desarme = 0;
		}
	}
}
