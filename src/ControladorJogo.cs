/*
 * Central game state: it tracks vidaFloresta, adds one to dias every 240 seconds, asks
 * ControladorEventos for events at intervals, refreshes the slider and day text, and calls
 * GameOver once vidaFloresta reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControladorJogo : MonoBehaviour {
  public static ControladorJogo Singleton;
  public float vidaFloresta, marcador, dias, marcadorDesastre;
  public float intervaloDesastre = 5f;
  public bool transicao;
  public bool manete;
  public bool terminouJogo;
  public GameObject gameOver;
  public Image telaPreta;
  public Text diaCanvas;
  public Slider sliderVidaFloresta;

  private void Awake() {
    if (!Singleton)
      Singleton = this;
    else if (Singleton != this) {
    }
  }

  private void Start() {
    vidaFloresta = 10000;
    dias = 0;
    marcador = Time.time;
    marcadorDesastre = Time.time;
  }

  private void FixedUpdate() {
    // dias shortens the wait: with intervaloDesastre 5 and dias 2, events come 3 seconds apart,
    // and from dias 5 on one fires every step.
    if (Time.time - marcadorDesastre + dias >= intervaloDesastre) {
      ControladorEventos.Singleton.Sorteio();
      Debug.Log("Sorteando Evento");
      marcadorDesastre = Time.time;
    }

    if (Time.time - marcador >= 240f) {
      marcador = Time.time;
      dias += 1;
    }

    if (vidaFloresta > 10000)
      vidaFloresta = 10000;

    sliderVidaFloresta.value = vidaFloresta / 10000;

    diaCanvas.text = dias.ToString("0");

    if (vidaFloresta <= 0) {
      GameOver();
    }
  }

  public void GameOver() {
    // With time scale 0, FixedUpdate stops and ControladorAudio pauses its sources.
    Time.timeScale = 0f;
    gameOver.SetActive(true);
    terminouJogo = true;
    Cursor.visible = true;
  }
}
