/*
 * Keeps a screen-space UI element pinned above one of the two characters, recalculating its
 * position every frame.
 */
using UnityEngine;

public class BarraInteracao : MonoBehaviour {
  private int z;
  private int x;
  public char personagem;
  private int y = 20;

  private void Update() {
    // Any value other than 'G' follows ControladorMagrin's object; x and z are never set, so the
    // element sits 20 pixels above the projected point.
    if (personagem == 'G')
      transform.position =
          Camera.main.WorldToScreenPoint(ControladorGordin.Singleton.transform
                                             .position) +
          new Vector3(x, y, z);
    else
      transform.position =
          Camera.main.WorldToScreenPoint(ControladorMagrin.Singleton.transform
                                             .position) +
          new Vector3(x, y, z);
  }
}
