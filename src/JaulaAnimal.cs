/*
 * ElementosCenario threat that shows jaula when started; clearing or expiry destroys the whole
 * object, while reward and penalty only write to the log.
 */
using UnityEngine;

class JaulaAnimal : ElementosCenario {
  public GameObject jaula;

  protected override void Ativar() {
    jaula.SetActive(true);
  }

  protected override void Penalizar() { Debug.Log("jogador penalizado"); }

  protected override void Desativar() {
    base.Desativar();
    Destroy(gameObject);
  }

  protected override void Recompensar() { Debug.Log("jogador recompensado"); }

  protected override bool ChecarRequisitos() { return true; }
}
