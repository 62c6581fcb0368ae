/*
 * Burning arvore handled without ElementosCenario: once queimando is set it takes vidaFloresta
 * each step, spawns prefabParticula once, and after intervalo seconds swaps arvore for
 * arvoreDestruida. Magrin within 5 units with agua set, holding InteracaoMagrin, fills desarme to
 * 1 and then destroys this object, adding 1000 vidaFloresta.
 */
using UnityEngine;

public class Incendio2 : MonoBehaviour {
  public GameObject arvore;
  public GameObject prefabParticula, posParticula, particulaInstanciada;
  public GameObject arvoreDestruida;
  public bool queimando, gatilho;
  public float desarme, marcador, intervalo;

  void Start() {
    arvore.SetActive(true);
    arvoreDestruida.SetActive(false);
    gatilho = false;
    queimando = false;
  }

  void FixedUpdate() {
    if (queimando) {
      ControladorJogo.Singleton.vidaFloresta--;
    }

    // gatilho makes the particle spawn and timer start happen only on the first burning step.
    if (queimando && gatilho == false) {
      gatilho = true;
      marcador = Time.time;
      particulaInstanciada = Instantiate(prefabParticula, posParticula.transform.position,
                                         posParticula.transform.rotation);
    }

    if (Time.time - marcador >= intervalo && queimando) {
      queimando = false;
      arvore.SetActive(false);
      arvoreDestruida.SetActive(true);
      Destroy(particulaInstanciada);
    }

    // This test ignores queimando, so the hold also counts before burning starts or after arvore
    // is swapped.
    if (Vector3.Distance(transform.position,
                         ControladorMagrin.Singleton.transform.position) <
            5f &&
        Input.GetButton("InteracaoMagrin") &&
        ControladorMagrin.Singleton.agua) {
      if (desarme >= 1) {
        ControladorMagrin.Singleton.interagindo = false;
        ControladorJogo.Singleton.vidaFloresta += 1000;
        ControladorAudio.Singleton.Complete();
        Destroy(gameObject);
        return;
      } else {
        if (!ControladorMagrin.Singleton.interagindo) {
          ControladorMagrin.Singleton.interagindo = true;
        }
        desarme += 0.01f;
        ControladorMagrin.Singleton.interacaoAgua.fillAmount = desarme;
      }
    } else {
      desarme = 0;
    }
  }
}
