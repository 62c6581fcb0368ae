/*
 * Picks a random next waypoint from opcoes, or null when the list is empty, which ends an Agente's
 * walk.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Waypoint : MonoBehaviour {

	public List<GameObject> opcoes;

	void FixedUpdate () {
	}

	public GameObject SorteiaProximo() {
		if (opcoes.Count == 0) {
			return null;
		} else {
			return opcoes[Random.Range(0, opcoes.Count)];
		}
	}
}
