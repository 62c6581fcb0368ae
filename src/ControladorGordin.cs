/*
 * Drives the Gordin character's interaction feedback each physics step: bar visibility and fill,
 * animator state and the RelogioG sound, based on the held InteracaoGordin button and the
 * interagindo flag that threats set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControladorGordin : MonoBehaviour {
  public static ControladorGordin Singleton;
  public bool interagindo;
  Animator mecanim;
  public Image interacao;

  private void Awake() {
    if (!Singleton)
      Singleton = this;
    else if (Singleton != this)
      Destroy(this.gameObject);
  }

  private void Start() {
    mecanim = GetComponent<Animator>();
    interagindo = false;
  }

  private void FixedUpdate() {
    if (interacao) {
      // Releasing hides the bar and stops the sound but, unlike the idle branch, keeps the fill
      // and the animator state.
      if (!Input.GetButton("InteracaoGordin")) {
        if (interacao.gameObject.activeSelf) {
          interacao.gameObject.SetActive(false);
        }
        if (ControladorAudio.Singleton.RelogioG.isPlaying) {
          ControladorAudio.Singleton.RelogioG.Stop();
        }
      } else if (interagindo) {
        mecanim.SetInteger("state", 3);
        if (!interacao.gameObject.activeSelf) {
          interacao.gameObject.SetActive(true);
        }
        if (!ControladorAudio.Singleton.RelogioG.isPlaying) {
          ControladorAudio.Singleton.RelogioG.Play();
        }
      } else {
        mecanim.SetInteger("state", 1);
        interacao.gameObject.SetActive(false);
        interacao.fillAmount = 0f;
        if (ControladorAudio.Singleton.RelogioG.isPlaying) {
          ControladorAudio.Singleton.RelogioG.Stop();
        }
      }
    }
  }
}
