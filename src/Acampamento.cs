/*
 * ElementosCenario threat that shows barracas when started, and on clearing or expiry destroys
 * itself and plays the Completo sound.
 */
using UnityEngine;

class Acampamento : ElementosCenario {
  public GameObject barracas;

  protected override void Ativar() {
    barracas.SetActive(true);
  }

  protected override void Penalizar() { Debug.Log("jogador penalizado"); }

  protected override void Desativar() {
    base.Desativar();
    // Destroy is deferred to the end of the frame, so the next line still runs.
    Destroy(gameObject);
    ControladorAudio.Singleton.Complete();
  }

  protected override void Recompensar() {
    Debug.Log("jogador recompensado");
    ControladorAudio.Singleton.Complete();
  }

  protected override bool ChecarRequisitos() { return true; }
}
