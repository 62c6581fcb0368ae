/*
 * ElementosCenario threat that activates lixo at start; clearing or running out of time destroys
 * the object, and reward and penalty only log.
 */
using UnityEngine;

class Lixo : ElementosCenario {
  public GameObject lixo;

  protected override void Ativar() {
    lixo.SetActive(true);
  }

  protected override void Penalizar() { Debug.Log("jogador penalizado"); }

  protected override void Desativar() {
    base.Desativar();
    Destroy(gameObject);
  }

  protected override void Recompensar() { Debug.Log("jogador recompensado"); }

  protected override bool ChecarRequisitos() { return true; }
}
