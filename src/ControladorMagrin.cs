/*
 * Interaction feedback for the Magrin character, with separate interacaoAgua and interacaoMadeira
 * bars for the AguaMagrin and MadeiraMagrin buttons that share the RelogioM sound. Each physics
 * step it sets each bar, the animator state and the sound from the held buttons and the
 * interagindo flag that threats, Cerca or Incendio2 set. agua and madeira mark what the character
 * carries; Incendio and Cerca clear them when used.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControladorMagrin : MonoBehaviour {
  public static ControladorMagrin Singleton;
  public bool interagindo;
  Animator mecanim;
  public bool agua, madeira;
  public GameObject aguaHUD, madeiraHUD;
  /// <summary>
  /// ElementosCenario, Cerca and Incendio2 write fillAmount here while a hold progresses.
  /// </summary>
  public Image interacaoAgua, interacaoMadeira;

  private void Awake() {
    if (!Singleton)
      Singleton = this;
    else if (Singleton != this)
      Destroy(this.gameObject);
  }

  private void Start() {
    interagindo = false;
    mecanim = GetComponent<Animator>();
  }

  private void FixedUpdate() {
    if (interacaoAgua) {
      // Releasing the button hides the bar but keeps the fill, unlike the idle branch below, and
      // leaves the shared clock sound alone while wood is held.
      if (!Input.GetButton("AguaMagrin")) {
        interacaoAgua.gameObject.SetActive(false);
        if (ControladorAudio.Singleton.RelogioM.isPlaying && !Input.GetButton("MadeiraMagrin")) {
          ControladorAudio.Singleton.RelogioM.Stop();
        }
      } else if (interagindo) {
        mecanim.SetInteger("state", 3);
        if (!ControladorAudio.Singleton.RelogioM.isPlaying) {
          ControladorAudio.Singleton.RelogioM.Play();
        }
        if (!interacaoAgua.gameObject.activeSelf) {
          interacaoAgua.gameObject.SetActive(true);
        }
      } else {
        mecanim.SetInteger("state", 1);
        interacaoAgua.gameObject.SetActive(false);
        interacaoAgua.fillAmount = 0f;
        if (ControladorAudio.Singleton.RelogioM.isPlaying) {
          ControladorAudio.Singleton.RelogioM.Stop();
        }
      }
    }

    // Not holding wood leaves the shared clock sound alone while water is held.
    if (interacaoMadeira) {
      if (!Input.GetButton("MadeiraMagrin")) {
        interacaoMadeira.gameObject.SetActive(false);
        if (ControladorAudio.Singleton.RelogioM.isPlaying && !Input.GetButton("AguaMagrin")) {
          ControladorAudio.Singleton.RelogioM.Stop();
        }
      } else if (interagindo) {
        mecanim.SetInteger("state", 3);
        if (!ControladorAudio.Singleton.RelogioM.isPlaying) {
          ControladorAudio.Singleton.RelogioM.Play();
        }
        if (!interacaoMadeira.gameObject.activeSelf) {
          interacaoMadeira.gameObject.SetActive(true);
        }
      } else {
        mecanim.SetInteger("state", 1);
        interacaoMadeira.gameObject.SetActive(false);
        interacaoMadeira.fillAmount = 0f;
        if (ControladorAudio.Singleton.RelogioM.isPlaying) {
          ControladorAudio.Singleton.RelogioM.Stop();
        }
      }
    }
  }
}
