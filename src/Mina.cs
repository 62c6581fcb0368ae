/*
 * ElementosCenario threat that shows mina when started; clearing or expiry destroys the whole
 * object, while reward and penalty only write a log line.
 */
using UnityEngine;

class Mina : ElementosCenario {
  public GameObject mina;

  protected override void Ativar() {
    mina.SetActive(true);
  }

  protected override void Penalizar() { Debug.Log("jogador penalizado"); }

  protected override void Desativar() {
    base.Desativar();
    Destroy(gameObject);
  }

  protected override void Recompensar() { Debug.Log("jogador recompensado"); }

  protected override bool ChecarRequisitos() { return true; }
}
