/*
 * Runs menu screens, game start and pausing by setting Time.timeScale and toggling the HUD objects
 * owned by ControladorJogo. The game begins frozen until StartGame or Continue is called. After
 * that, Pause switches between paused and running unless the game-over screen is showing.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public bool start;
	private bool jogoPausado;
	public GameObject voltar;
	public GameObject atual;
	public GameObject pause;
	public GameObject dia;
	public GameObject gameOver;
	public GameObject bandeira;

	void Awake () {
		// Setting this in Awake freezes time before gameplay scripts start, so nothing advances
		// until a start button is pressed.
		Time.timeScale = 0;
	}

	void Start () {
		// The flag starts out mirroring whether the pause panel is already active in the scene.
		jogoPausado = pause.activeSelf;
	}

	void Update () {

		if (gameObject.activeInHierarchy) {
			if (voltar && atual) {
				// Escape goes back from the current submenu to voltar, but only when both panels
				// are assigned.
				if (Input.GetKeyDown(KeyCode.Escape)) {
					voltar.SetActive(true);
					atual.SetActive(false);
				}
			}
		}
	}

	public void StartGame() {
		start = true;
		Time.timeScale = 1;
		ControladorJogo.Singleton.sliderVidaFloresta.gameObject.SetActive(true);
		ControladorJogo.Singleton.diaCanvas.gameObject.SetActive(true);
		ControladorJogo.Singleton.telaPreta.gameObject.SetActive(true);
		// Raising transicao makes FadeManager fade the black screen out and then hide it.
		ControladorJogo.Singleton.transicao = true;
		bandeira.SetActive(false);
		ControladorJogo.Singleton.terminouJogo = false;
		Cursor.visible = false;
	}

	public void Continue() {
		start = true;
		Time.timeScale = 1;
		ControladorJogo.Singleton.sliderVidaFloresta.gameObject.SetActive(true);
		ControladorJogo.Singleton.diaCanvas.gameObject.SetActive(true);
		// Unlike StartGame, this hides the black screen at once, with no fade.
		ControladorJogo.Singleton.telaPreta.gameObject.SetActive(false);
		Cursor.visible = false;
	}

	public void Pause() {
		if (start) {
			if (!gameOver.activeInHierarchy) {
				// Both the flag and the visible panel are required to unpause. If the panel was
				// closed elsewhere while the flag stayed set, pressing Pause pauses again.
				if (jogoPausado && pause.activeInHierarchy) {
					DespausarJogo();
				} else {
					PausarJogo();
				}
			} 
		}
	}

	public void Sair() {
		Application.Quit();
	}

	public void CarregarCena() {
		Application.LoadLevel(1);
	}

	void PausarJogo() {
		Time.timeScale = 0;
		pause.SetActive(true);
		jogoPausado = true;
		ControladorJogo.Singleton.sliderVidaFloresta.gameObject.SetActive(false);
		ControladorJogo.Singleton.diaCanvas.gameObject.SetActive(false);
		dia.SetActive(false);
		// Clearing the flag stops FadeManager from starting a fade that was requested but not yet
		// handled.
		ControladorJogo.Singleton.transicao = false;
		bandeira.SetActive(true);
		Cursor.visible = true;
	}

	void DespausarJogo() {
		Time.timeScale = 1;
		pause.SetActive(false);
		jogoPausado = false;
		ControladorJogo.Singleton.sliderVidaFloresta.gameObject.SetActive(true);
		ControladorJogo.Singleton.diaCanvas.gameObject.SetActive(true);
		dia.SetActive(true);
		bandeira.SetActive(false);
		Cursor.visible = false;
	}
}
