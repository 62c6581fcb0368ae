/*
 * Audio hub reached through Singleton: while time runs it keeps the five background sources
 * playing, at time scale 0 it pauses them, and Complete plays Completo on request.
 */
using UnityEngine;

public class ControladorAudio : MonoBehaviour {
  public static ControladorAudio Singleton;
  public AudioSource SomAmbiente;
  public AudioSource SomCigarra, SomCachoeira, SomRio;
  public AudioSource Theme;
  public AudioSource RelogioG, Completo, RelogioM;

  private void Awake() {
    if (!Singleton) {
      Singleton = this;
    } else if (Singleton != this) {
      // A duplicate removes only this component, leaving its GameObject in place.
      Destroy(this);
    }
  }

  void Update() {
    if (Time.timeScale != 0) {
      if (!SomAmbiente.isPlaying || !SomCigarra.isPlaying) {
        SomAmbiente.Play();
        SomCigarra.Play();
        SomRio.Play();
        SomCachoeira.Play();
        Theme.Play();
      }
    } else {
      if (SomAmbiente.isPlaying || SomCigarra.isPlaying) {
        SomAmbiente.Pause();
        SomCigarra.Pause();
        SomRio.Pause();
        SomCachoeira.Pause();
        Theme.Pause();
      }
    }
  }

  public void Complete() {
    Completo.Play();
  }
}
