/*
 * ElementosCenario threat placed on an arvores entry by ControladorEventos: while queimando it
 * takes one point of vidaFloresta per physics step, and only Magrin with agua set can clear it,
 * using AguaMagrin. Clearing uses up agua and adds 1000 vidaFloresta; expiry hides the arvore's
 * mesh and places arvoreMortaPrefab there.
 */
using UnityEngine;

public class Incendio : ElementosCenario {
  public bool queimando;
  public GameObject particulas;
  public GameObject arvoreMortaPrefab;
  private GameObject arvore;

  protected override void FixedUpdate() {
    // The base runs first, so on the step the threat ends queimando is already false and nothing
    // is drained.
    base.FixedUpdate();
    if (queimando) {
      ControladorJogo.Singleton.vidaFloresta--;
    }
  }

  protected override void Ativar() {
    queimando = true;
    magrinAgua = true;
    magrinMadeira = false;
    if (particulas) {
      particulas.SetActive(true);
      AudioSource efeitos = particulas.GetComponent<AudioSource>();
      if (efeitos) {
        efeitos.Play();
      }
    }
  }

  protected override void Penalizar() {
    Debug.Log("jogador penalizado");
    arvore.GetComponent<MeshRenderer>().enabled = false;
    Instantiate(arvoreMortaPrefab, arvore.transform.position,
                arvore.transform.rotation);
  }

  protected override void Desativar() {
    base.Desativar();
    if (particulas) {
      particulas.SetActive(false);
    }
    queimando = false;
  }

  protected override void Recompensar() {
    ControladorMagrin.Singleton.agua = false;
    ControladorMagrin.Singleton.aguaHUD.SetActive(false);
    Debug.Log("jogador recompensado");
    ControladorAudio.Singleton.Complete();
    ControladorJogo.Singleton.vidaFloresta += 1000f;
    queimando = false;
  }

  protected override bool ChecarRequisitos() {
    if (ControladorMagrin.Singleton.agua) {
      return true;
    }
    return false;
  }

  public void SetarArvore(GameObject obj) { arvore = obj; }
}
