/*
 * Random event spawner: at start it puts the quartel prefab at one random quarteis point, and each
 * Sorteio call picks one of three kinds of event. spotStatus and arvoreStatus hold the instance
 * spawned at each slot, so a slot reads as free again once that instance is destroyed.
 */
using UnityEngine;

public class ControladorEventos : MonoBehaviour {
  public static ControladorEventos Singleton;
  public GameObject[] spots = new GameObject[10];
  public GameObject[] quarteis = new GameObject[4];
  public GameObject[] arvores = new GameObject[20];
  public GameObject[] respawnBoi = new GameObject[2];
  public int posAleatoria, eventoAleatorio, quartelAleatorio;
  public GameObject quartel;
  public GameObject prefabIncendio;
  public int tipo;
  public GameObject[] prefabs;
  public GameObject[] spotStatus;
  public GameObject[] arvoreStatus;

  private void Awake() {
    if (!Singleton)
      Singleton = this;
    else if (Singleton != this)
      Destroy(this.gameObject);
  }

  private void Start() {
    spotStatus = new GameObject[spots.Length];
    arvoreStatus = new GameObject[arvores.Length];
    quartelAleatorio = Random.Range(0, quarteis.Length);
    Instantiate(quartel, quarteis[quartelAleatorio].transform.position,
                quarteis[quartelAleatorio].transform.rotation);
  }

  public void Sorteio() {
    // The integer overload excludes the upper bound, so tipo is 0, 1 or 2.
    tipo = Random.Range(0, 3);
    switch (tipo) {
      case 0:
        posAleatoria = Random.Range(0, spots.Length);
        eventoAleatorio = Random.Range(0, prefabs.Length);
        if (!spotStatus[posAleatoria]) {
          spotStatus[posAleatoria] = Instantiate(
              prefabs[eventoAleatorio], spots[posAleatoria].transform.position,
              spots[posAleatoria].transform.rotation);
        } else if (System.Array.Exists(spotStatus, s => !s)) {
          Sorteio();
        }
        break;
      case 1:
        posAleatoria = Random.Range(0, arvores.Length);

        // An occupied arvore is skipped without a retry.
        if (!arvoreStatus[posAleatoria] && prefabIncendio) {
          arvoreStatus[posAleatoria] = Instantiate(
              prefabIncendio,
              arvores[posAleatoria].transform.position + 7 * Vector3.up,
              arvores[posAleatoria].transform.rotation);
          arvoreStatus[posAleatoria].GetComponent<Incendio>().SetarArvore(
              arvores[posAleatoria]);
        }
        break;
      case 2:
        // Only the first two respawnBoi entries can be picked.
        posAleatoria = Random.Range(0, 2);
        respawnBoi[posAleatoria].GetComponent<Respawn>().evento = true;
        break;
      default:
        break;
    }
    Debug.Log("Evento Cabrero lançado !");
  }
}
