/*
 * Each time evento is set, spawns one random prefab from vaco at this transform and clears the
 * flag. The new Agente starts walking from wpInicial, so every prefab needs that component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Respawn : MonoBehaviour {

	public GameObject wpInicial;
	public bool evento;
	public GameObject[] vaco = new GameObject[3];
	private float marcador;
	private float intervalo;
	private GameObject novoInimigo;
	public int vacaRandom;

	void Start () {
		evento = false;
	}

	void FixedUpdate () {
		if (evento) {
			vacaRandom = Random.Range(0, vaco.Length);
			evento = false;
			novoInimigo = Instantiate(vaco[vacaRandom], transform.position, transform.rotation);
			novoInimigo.GetComponent<Agente>().proximoWp = wpInicial;
		}
	}
}
