/*
 * On start, places both players at their respawn points. Within 10 units, Magrin can then load
 * water or wood by holding the matching button. Progress in interacao climbs by 0.01 per fixed
 * step into that resource's fill image. At 1, Magrin carries only that resource, the HUD icons
 * swap and progress resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuartelGeneral : MonoBehaviour {

	public float interacao;
	public GameObject respGordin;
	public GameObject respMagrin;

	// Use this for initialization
	void Start () {
		interacao = 0;
		ControladorGordin.Singleton.transform.position = respGordin.transform.position;
		ControladorMagrin.Singleton.transform.position = respMagrin.transform.position;
	}

	void FixedUpdate () {
		// Outside 10 units nothing resets interacao, so partial progress is kept until Magrin
		// comes back into range.
		if (Vector3.Distance(transform.position, ControladorMagrin.Singleton.transform.position) < 10f) {
			// Water is checked before wood. Holding both buttons fills water, or resets progress
			// if water is already carried.
			if (Input.GetButton("AguaMagrin") && !ControladorMagrin.Singleton.agua) {
				if (interacao >= 1) {
					ControladorMagrin.Singleton.interagindo = false;
					ControladorMagrin.Singleton.agua = true;
					ControladorMagrin.Singleton.madeira = false;
					ControladorMagrin.Singleton.aguaHUD.SetActive(true);
					ControladorMagrin.Singleton.madeiraHUD.SetActive(false);
					interacao = 0;
				} else {
					ControladorMagrin.Singleton.interagindo = true;
					// Water and wood share one counter. Switching from water at 0.5 straight to
					// wood continues the wood fill from 0.5.
					interacao += 0.01f;
					ControladorMagrin.Singleton.interacaoAgua.fillAmount = interacao;
				}
			} else if (Input.GetButton("AguaMagrin") && ControladorMagrin.Singleton.agua) {
				interacao = 0;
			} else if (Input.GetButton("MadeiraMagrin") && !ControladorMagrin.Singleton.madeira) {
				if (interacao >= 1) {
					ControladorMagrin.Singleton.interagindo = false;
					ControladorMagrin.Singleton.madeira = true;
					ControladorMagrin.Singleton.agua = false;
					ControladorMagrin.Singleton.madeiraHUD.SetActive(true);
					ControladorMagrin.Singleton.aguaHUD.SetActive(false);
					interacao = 0;
				} else {
					ControladorMagrin.Singleton.interagindo = true;
					interacao += 0.01f;
					ControladorMagrin.Singleton.interacaoMadeira.fillAmount = interacao;
				}
			} else if (Input.GetButton("MadeiraMagrin") && ControladorMagrin.Singleton.madeira) {
				interacao = 0;
			} else {
				interacao = 0;
			}
		}
	}
}
