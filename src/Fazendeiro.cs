/*
 * ElementosCenario threat that shows fazendeiro when started; clearing or expiry destroys the
 * whole object, and reward and penalty only log.
 */
using UnityEngine;

class Fazendeiro : ElementosCenario {
  public GameObject fazendeiro;

  protected override void Ativar() {
    fazendeiro.SetActive(true);
  }

  protected override void Penalizar() { Debug.Log("jogador penalizado"); }

  protected override void Desativar() {
    base.Desativar();
    Destroy(gameObject);
  }

  protected override void Recompensar() { Debug.Log("jogador recompensado"); }

  protected override bool ChecarRequisitos() { return true; }
}
