/*
 * Base for timed threats in the scene. Each starts active with a 30-second limit and tracks
 * players inside its trigger; the accepted character, Gordin when gordin is set and otherwise
 * Magrin by AguaMagrin or MadeiraMagrin per the flags, fills desarme by 0.01 per physics step
 * while holding the right button and meeting ChecarRequisitos. Full progress calls Desativar then
 * Recompensar, and expiry calls Desativar then Penalizar.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider))]
public abstract class ElementosCenario : MonoBehaviour {
  public float desarme, tempoDesastre;
  float marcador;
  public bool evento;
  public bool gordin = true,
              magrinAgua = false,
              magrinMadeira = true;
  List<GameObject> jogadoresProximos;

  private void Awake() {
    jogadoresProximos = new List<GameObject>();
  }

  /// <summary>
  /// Ativar runs last, after the timer, the evento flag and desarme are reset.
  /// </summary>
  protected void Start() {
    evento = true;
    desarme = 0;
    tempoDesastre = 30f;
    marcador = Time.time;
    Ativar();
  }

  protected virtual void FixedUpdate() {
    // Expiry is tested first, so a threat whose desarme reaches 1 on its last step is still lost.
    if (Time.time - marcador >= tempoDesastre && evento) {
      Debug.Log("Objeto Destruido !!");
      // A hold under way on this threat ends with it, as when it is cleared.
      if (desarme > 0f) {
        if (gordin) {
          ControladorGordin.Singleton.interagindo = false;
        } else {
          ControladorMagrin.Singleton.interagindo = false;
        }
      }
      Desativar();
      Penalizar();
      return;
    }
    // With no player in the trigger this block is skipped and desarme keeps its value.
    if (evento && jogadoresProximos.Count > 0) {
      if (desarme >= 1f) {
        Desativar();
        Recompensar();
        if (gordin) {
          ControladorGordin.Singleton.interagindo = false;
        } else {
          ControladorMagrin.Singleton.interagindo = false;
        }
        return;
      }
      if (InteracaoGordin() || InteracaoMagrin()) {
        if (ChecarRequisitos()) {
          desarme += 0.01f;
          if (gordin) {
            ControladorGordin.Singleton.interagindo = true;
            ControladorGordin.Singleton.interacao.fillAmount = desarme;
          } else {
            ControladorMagrin.Singleton.interagindo = true;
            // Fills the bar of the button in use.
            (Input.GetButton("AguaMagrin") && magrinAgua ? ControladorMagrin.Singleton.interacaoAgua
                                                          : ControladorMagrin.Singleton.interacaoMadeira).fillAmount = desarme;
          }
          return;
        }
      }
      // Any step without a valid hold, including a failed requirement, drops desarme back to 0.
      desarme = 0f;
    }
  }

  protected abstract void Ativar();

  protected virtual void Desativar() {
    evento = false;
    desarme = 0;
  }

  protected abstract void Penalizar();
  protected abstract void Recompensar();
  /// <summary>
  ///   Caso precise de algum requisito, colocar aqui
  /// </summary>
  /// <returns>True se os requisitos forem cumpridos</returns>
  protected abstract bool ChecarRequisitos();

  bool InteracaoGordin() {
    // The Gordin character must itself be inside the trigger; another player there does not count.
    return Input.GetButton("InteracaoGordin") &&
           jogadoresProximos.Contains(
               ControladorGordin.Singleton.gameObject) &&
           gordin;
  }

  bool InteracaoMagrin() {
    // With the default flags Magrin uses MadeiraMagrin; Incendio switches this to AguaMagrin.
    return ((Input.GetButton("AguaMagrin") && magrinAgua) ||
            (Input.GetButton("MadeiraMagrin") && magrinMadeira)) &&
           jogadoresProximos.Contains(
               ControladorMagrin.Singleton.gameObject) &&
           !gordin;
  }

  void OnTriggerEnter(Collider col) {
    if (col.tag == "Player") {
      Debug.Log(string.Format("Jogador: {0} entrou no colisor de {1}",
                              col.gameObject, gameObject));
      jogadoresProximos.Add(col.gameObject);
    }
  }

  void OnTriggerExit(Collider col) {
    if (col.tag == "Player") {
      Debug.Log(string.Format("Jogador: {0} saiu do colisor de {1}",
                              col.gameObject, gameObject));
      jogadoresProximos.Remove(col.gameObject);
    }
  }
}
