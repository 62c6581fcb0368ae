/*
 * Counts connected gamepads every frame, stores whether any exist in ControladorJogo's manete
 * flag, and shows the gamepad or keyboard prompt to match.
 */
using UnityEngine;

public class Botoes : MonoBehaviour {
  public GameObject botaoXbox, botaoPC;

  private void Update() {
    int manetesConectados = 0;
    for (int i = 0; i < Input.GetJoystickNames().Length; i++) {
      // Entries with empty names are not counted, as the returned array can keep empty slots for
      // unplugged pads.
      if (Input.GetJoystickNames()[i].Length > 0) manetesConectados++;
    }

    if (manetesConectados > 0)
      ControladorJogo.Singleton.manete = true;
    else
      ControladorJogo.Singleton.manete = false;

    if (ControladorJogo.Singleton.manete) {
      botaoXbox.SetActive(true);
      botaoPC.SetActive(false);
    } else {
      botaoXbox.SetActive(false);
      botaoPC.SetActive(true);
    }
  }
}
