/*
 * Fades a full-screen image between transparent and black: Fade sets the direction and duration,
 * and Update advances the fade. When ControladorJogo raises transicao, the flag is cleared, a 1.5
 * s fade to transparent starts, and the black screen is hidden after the same delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour 
{
	private IEnumerable coroutine;

	public static FadeManager Instance { get; set; }        

	public Image fadeImage;

	private bool isShowing;
	private float transition;
	private bool isInTransition;
	private float duration;
	private int transicao;
	private float marcador;

	private void Awake()
	{
		Instance = this;
	}

	public void Fade(bool showing, float duration)
	{
		isShowing = showing;
		isInTransition = true;
		this.duration = duration;
		transition = (isShowing) ? 0 : 1;
	}

	private void Update()
	{
		if (ControladorJogo.Singleton.transicao) {
			Fade(false, 1.5f);
			ControladorJogo.Singleton.transicao = false;
			StartCoroutine(EsperaFadeOut(1.5f));
			marcador = Time.time;
		}

		if (!isInTransition)
			return;

		// Transition moves by 1/duration per second, so with duration 1.5 it goes from 1 to 0 in
		// 1.5 s. It stops as soon as it passes 0 or 1.
		transition += (isShowing) ? Time.deltaTime * (1 / duration) : -Time.deltaTime * (1 / duration);
		fadeImage.color = Color.Lerp(new Color(0, 0, 0, 0), Color.black, transition);
		if (transition > 1 || transition < 0)
			isInTransition = false;
	}

	IEnumerator EsperaFadeOut(float time) {
		yield return new WaitForSeconds(time);
		ControladorJogo.Singleton.telaPreta.gameObject.SetActive(false);
	}
}
