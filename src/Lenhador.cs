/*
 * ElementosCenario threat that enables lenhador on start; it destroys itself once cleared or
 * expired, and its reward and penalty just log.
 */
using UnityEngine;

class Lenhador : ElementosCenario {
  public GameObject lenhador;

  protected override void Ativar() {
    lenhador.SetActive(true);
  }

  protected override void Penalizar() { Debug.Log("jogador penalizado"); }

  protected override void Desativar() {
    base.Desativar();
    Destroy(gameObject);
  }

  protected override void Recompensar() { Debug.Log("jogador recompensado"); }

  protected override bool ChecarRequisitos() { return true; }
}
