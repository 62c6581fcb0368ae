/*
 * Walks an enemy along randomly chosen waypoints and drains forest life on every fixed step. It
 * stops when Gordin disarms it by holding the interaction button nearby, when its path ends, or
 * when it enters a "Cerca" trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class Agente : MonoBehaviour {

	public GameObject proximoWp;
	public float velocidade;
	public float desarme;

	private float distancia;

	void Start() {
		desarme = 0f;
	}

	void FixedUpdate() {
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
				// Progress grows by 0.01 per step, so about 100 held steps reach 1, roughly 2
				// seconds at a 0.02 s fixed step. The progress shows on Gordin's shared interacao
				// fill image.
				desarme += 0.01f;
				ControladorGordin.Singleton.interacao.fillAmount = desarme;

				if (GetComponent<AudioSource>().isPlaying) {
					GetComponent<AudioSource>().Stop();
				}
			}
		} else {
			// Releasing the button or leaving range resets progress, so the hold must be unbroken.
			desarme = 0;
			ControladorJogo.Singleton.vidaFloresta--;

			if (proximoWp != null) {
				distancia = Vector3.Distance(transform.position, proximoWp.transform.position);

				// Being within 0.2 units counts as arriving. A waypoint with no options yields
				// null, so the next step costs 300 life and destroys the agent.
				if (distancia > 0.2f) {
					transform.LookAt(proximoWp.transform);
					transform.position = Vector3.MoveTowards(transform.position, proximoWp.transform.position, velocidade * Time.fixedDeltaTime);

					if (!GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Play();
					}

				} else {
					proximoWp = proximoWp.GetComponent<Waypoint>().SorteiaProximo();
				}
			} else {
				ControladorJogo.Singleton.vidaFloresta -= 300f;
				Destroy(this.gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Cerca") {
			Destroy(this.gameObject);
		}
	}
}
