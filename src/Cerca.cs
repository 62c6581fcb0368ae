/*
 * Alternates between wrecked and standing: while wrecked it shows caida and enables spawnVacas,
 * and Magrin rebuilds it by holding MadeiraMagrin within 15 units while madeira is set. Standing,
 * it shows levantada and counts time down, and Reset wrecks it again at zero.
 */
using UnityEngine;

public class Cerca : MonoBehaviour {
  public GameObject spawnVacas;
  public GameObject levantada, caida;
  public float time, constructTime;
  float interacao;
  public bool wrecked;

  private void Start() {
    time = 240;
    constructTime = 1;
  }

  void FixedUpdate() {
    if (ControladorMagrin.Singleton.madeira &&
        Vector3.Distance(transform.position, ControladorMagrin.Singleton.transform.position) < 15f &&
        Input.GetButton("MadeiraMagrin") && wrecked) {
      ControladorMagrin.Singleton.interagindo = true;
      interacao += 0.01f;
      ControladorMagrin.Singleton.interacaoMadeira.fillAmount = interacao;
      // At 0.01 per step, rebuilding takes roughly 100 physics steps of unbroken holding.
      constructTime -= 0.01f;
    }

    if (Input.GetButtonUp("MadeiraMagrin")) {
      ControladorMagrin.Singleton.interagindo = false;
      // Releasing the button restarts the rebuild and its bar.
      constructTime = 1;
      interacao = 0;
    }

    if (constructTime <= 0) {
      ControladorMagrin.Singleton.madeiraHUD.SetActive(false);
      ControladorMagrin.Singleton.madeira = false;
      wrecked = false;
    }

    if (wrecked) {
      caida.SetActive(true);
      levantada.SetActive(false);
      spawnVacas.SetActive(true);
    }

    if (!wrecked) {
      caida.SetActive(false);
      levantada.SetActive(true);
      spawnVacas.SetActive(false);
      // Starting from 240 at 0.1 per step, it stays up about 2400 physics steps before Reset.
      time -= 0.1f;
      if (time <= 0) {
        Reset();
      }
    }
  }

  private void Reset() {
    wrecked = true;
    time = 240;
  }
}
