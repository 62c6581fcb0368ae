/*
 * Frames both characters with an orthographic camera: each physics step, while cameraMover is on,
 * it centers on their midpoint and grows the view size as they separate.
 */
using UnityEngine;

public class CameraJogo : MonoBehaviour {
  public bool cameraMover;
  public Camera cam;
  public float velocidade;
  public Vector3 midpoint;
  public float distance;
  public float distanciaCamera = 100f;
  public float minZoom = 15f;
  public float multiplicadorDistancia = 0.3f;
  public float distanceOffset = 2f;

  private void Start() { cam = Camera.main; }

  private void FixedUpdate() {
    if (cameraMover) {
      midpoint = (ControladorGordin.Singleton.transform.position +
                  ControladorMagrin.Singleton.transform.position) /
                 2f;
      distance =
          Vector3.Distance(ControladorGordin.Singleton.transform.position,
                           ControladorMagrin.Singleton.transform.position);
      cam.transform.position =
          midpoint - cam.transform.forward * distanciaCamera;
      // Example: 60 units apart gives 60*0.3+2 = 20; under about 43.3 apart the formula drops
      // below 15 and minZoom holds.
      cam.orthographicSize =
          Mathf.Max(minZoom, distance * multiplicadorDistancia + distanceOffset);
    }
  }
}
