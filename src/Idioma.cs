/*
 * Switches the menu, pause and game-over labels between six languages, chosen by contador from 1
 * to 6. Update reapplies the selected language every frame, so changing contador through
 * ProximoPais, PaisAnterior or the inspector takes effect on the next frame. Each language method
 * writes all fifteen label texts. It then activates only its own language object, menu flag image
 * and pause flag image, and deactivates the other five in each group.
 */
using UnityEngine;
using UnityEngine.UI;

public class Idioma : MonoBehaviour {

	/// <summary>
	/// 1 selects Brasil, 2 EstadosUnidos, 3 Franca, 4 Espanha, 5 Italia and 6 Japao. Any other
	/// value, such as the default 0, leaves the labels and images untouched.
	/// </summary>
	public int contador;
	/// <summary>
	/// These six objects form one group, and each language method leaves exactly one of them
	/// active.
	/// </summary>
	public GameObject portugues;
	public GameObject ingles;
	public GameObject frances;
	public GameObject espanhol;
	public GameObject italiano;
	public GameObject japones;
	/// <summary>
	/// Every language method writes each of these labels, so all of them must be assigned, or
	/// switching language fails at the first missing one.
	/// </summary>
	public Text jogar;
	public Text comoJogar;
	public Text creditos;
	public Text sair;
	public Text artistas;
	public Text programadores;
	public Text continuar;
	public Text creditosPause;
	public Text menu;
	public Text comoJogarPause;
	public Text artistasPause;
	public Text programadoresPause;
	public Text fimJogo;
	public Text menuGameOver;
	/// <summary>
	/// This is only the prefix text of the day display, not the day number itself.
	/// </summary>
	public Text dia;
	/// <summary>
	/// Main-menu flag images, one per language, kept mutually exclusive by the language methods.
	/// </summary>
	public GameObject imagemBrasil;
	public GameObject imagemEstadosUnidos;
	public GameObject imagemFranca;
	public GameObject imagemEspanha;
	public GameObject imagemItalia;
	public GameObject imagemJapao;
	/// <summary>
	/// Pause-screen counterparts of the menu flags, switched together with them.
	/// </summary>
	public GameObject imagemBrasilPause;
	public GameObject imagemEstadosUnidosPause;
	public GameObject imagemFrancaPause;
	public GameObject imagemEspanhaPause;
	public GameObject imagemItaliaPause;
	public GameObject imagemJapaoPause;

	/// <summary>
	/// The language is reapplied every frame even when it has not changed. Any text another script
	/// writes to these labels is overwritten on the next frame while contador is between 1 and 6.
	/// </summary>
	void Update () {
		// These are separate ifs rather than else-ifs, but contador holds one value, so at most
		// one method runs per frame.
		if (contador == 1) {
			Brasil();
		}
		if (contador == 2) {
			EstadosUnidos();
		}
		if (contador == 3) {
			Franca();
		}
		if (contador == 4) {
			Espanha();
		}
		if (contador == 5) {
			Italia();
		}
		if (contador == 6) {
			Japao();
		}
	}

	/// <summary>
	/// Portuguese texts; activates portugues and both Brazil flag images.
	/// </summary>
	public void Brasil() {
		jogar.text = "JOGAR";
		comoJogar.text = "COMO JOGAR";
		creditos.text = "CRÉDITOS";
		sair.text = "SAIR";
		artistas.text = "ARTISTAS";
		programadores.text = "PROGRAMADORES";
		continuar.text = "CONTINUAR";
		comoJogarPause.text = "COMO JOGAR";
		creditosPause.text = "CRÉDITOS";
		menu.text = "MENU PRINCIPAL";
		artistasPause.text = "ARTISTAS";
		programadoresPause.text = "PROGRAMADORES";
		fimJogo.text = "FIM DE JOGO";
		menuGameOver.text = "MENU PRINCIPAL";
		dia.text = "DIA:";
		// Inside each method the activation order differs, but the final state is always one
		// object shown per group.
		portugues.SetActive(true);
		ingles.SetActive(false);
		frances.SetActive(false);
		espanhol.SetActive(false);
		italiano.SetActive(false);
		japones.SetActive(false);
		imagemBrasil.SetActive(true);
		imagemEstadosUnidos.SetActive(false);
		imagemFranca.SetActive(false);
		imagemEspanha.SetActive(false);
		imagemItalia.SetActive(false);
		imagemJapao.SetActive(false);
		imagemBrasilPause.SetActive(true);
		imagemEstadosUnidosPause.SetActive(false);
		imagemFrancaPause.SetActive(false);
		imagemEspanhaPause.SetActive(false);
		imagemItaliaPause.SetActive(false);
		imagemJapaoPause.SetActive(false);
	}

	/// <summary>
	/// English texts; activates ingles and both United States flag images.
	/// </summary>
	public void EstadosUnidos() {
		jogar.text = "START";
		comoJogar.text = "HOW TO PLAY";
		creditos.text = "CREDITS";
		sair.text = "EXIT";
		artistas.text = "ARTISTS";
		programadores.text = "PROGRAMMERS";
		continuar.text = "CONTINUE";
		comoJogarPause.text = "HOW TO PLAY";
		creditosPause.text = "CREDITS";
		menu.text = "MAIN MENU";
		artistasPause.text = "ARTISTS";
		programadoresPause.text = "PROGRAMMERS";
		fimJogo.text = "GAME OVER";
		menuGameOver.text = "MAIN MENU";
		dia.text = "DAY:";
		ingles.SetActive(true);
		portugues.SetActive(false);
		frances.SetActive(false);
		espanhol.SetActive(false);
		italiano.SetActive(false);
		japones.SetActive(false);
		imagemEstadosUnidos.SetActive(true);
		imagemBrasil.SetActive(false);
		imagemFranca.SetActive(false);
		imagemEspanha.SetActive(false);
		imagemItalia.SetActive(false);
		imagemJapao.SetActive(false);
		imagemEstadosUnidosPause.SetActive(true);
		imagemBrasilPause.SetActive(false);
		imagemFrancaPause.SetActive(false);
		imagemEspanhaPause.SetActive(false);
		imagemItaliaPause.SetActive(false);
		imagemJapaoPause.SetActive(false);
	}

	/// <summary>
	/// French texts; activates frances and both France flag images.
	/// </summary>
	public void Franca() {
		jogar.text = "DÉBUT";
		comoJogar.text = "COMMENT JOUER";
		creditos.text = "CRÉDITS";
		sair.text = "SORTIE";
		artistas.text = "ARTISTES";
		programadores.text = "PROGRAMMES";
		continuar.text = "CONTINUER";
		comoJogarPause.text = "COMMENT JOUER";
		creditosPause.text = "CRÉDITS";
		menu.text = "MENU PRINCIPAL";
		artistasPause.text = "ARTISTES";
		programadoresPause.text = "PROGRAMMES";
		fimJogo.text = "JEU TERMINÉ";
		menuGameOver.text = "MENU PRINCIPAL";
		dia.text = "JOURNÉE:";
		frances.SetActive(true);
		ingles.SetActive(false);
		portugues.SetActive(false);
		espanhol.SetActive(false);
		italiano.SetActive(false);
		japones.SetActive(false);
		imagemFranca.SetActive(true);
		imagemEstadosUnidos.SetActive(false);
		imagemBrasil.SetActive(false);
		imagemEspanha.SetActive(false);
		imagemItalia.SetActive(false);
		imagemJapao.SetActive(false);
		imagemFrancaPause.SetActive(true);
		imagemEstadosUnidosPause.SetActive(false);
		imagemBrasilPause.SetActive(false);
		imagemEspanhaPause.SetActive(false);
		imagemItaliaPause.SetActive(false);
		imagemJapaoPause.SetActive(false);
	}

	/// <summary>
	/// Spanish texts; the main-menu labels use a single word where the other languages use a longer
	/// phrase.
	/// </summary>
	public void Espanha() {
		jogar.text = "JUGAR";
		comoJogar.text = "CÓMO JUGAR";
		creditos.text = "CRÉDITOS";
		sair.text = "SALIR";
		artistas.text = "ARTISTAS";
		programadores.text = "PROGRAMADORES";
		continuar.text = "CONTINUAR";
		comoJogarPause.text = "CÓMO JUGAR";
		creditosPause.text = "CRÉDITOS";
		menu.text = "MENÚ";
		artistasPause.text = "ARTISTAS";
		programadoresPause.text = "PROGRAMADORES";
		fimJogo.text = "JUEGO TERMINADO";
		menuGameOver.text = "MENÚ";
		dia.text = "DÍA:";
		espanhol.SetActive(true);
		ingles.SetActive(false);
		frances.SetActive(false);
		portugues.SetActive(false);
		italiano.SetActive(false);
		japones.SetActive(false);
		imagemEspanha.SetActive(true);
		imagemFranca.SetActive(false);
		imagemEstadosUnidos.SetActive(false);
		imagemBrasil.SetActive(false);
		imagemItalia.SetActive(false);
		imagemJapao.SetActive(false);
		imagemEspanhaPause.SetActive(true);
		imagemFrancaPause.SetActive(false);
		imagemEstadosUnidosPause.SetActive(false);
		imagemBrasilPause.SetActive(false);
		imagemItaliaPause.SetActive(false);
		imagemJapaoPause.SetActive(false);
	}

	/// <summary>
	/// Italian texts; activates italiano and both Italy flag images.
	/// </summary>
	public void Italia() {
		jogar.text = "INIZIO";
		comoJogar.text = "COME GIOCARE";
		creditos.text = "CREDITI";
		sair.text = "USCITA";
		artistas.text = "ARTISTI";
		programadores.text = "PROGRAMMATORI";
		continuar.text = "CONTINUA";
		comoJogarPause.text = "COME GIOCARE";
		creditosPause.text = "CREDITI";
		menu.text = "MENU PRINCIPALE";
		artistasPause.text = "ARTISTI";
		programadoresPause.text = "PROGRAMMATORI";
		fimJogo.text = "GIOCO FINITO";
		menuGameOver.text = "MENU PRINCIPALE";
		dia.text = "GIORNO:";
		italiano.SetActive(true);
		ingles.SetActive(false);
		frances.SetActive(false);
		espanhol.SetActive(false);
		portugues.SetActive(false);
		japones.SetActive(false);
		imagemItalia.SetActive(true);
		imagemEspanha.SetActive(false);
		imagemFranca.SetActive(false);
		imagemEstadosUnidos.SetActive(false);
		imagemBrasil.SetActive(false);
		imagemJapao.SetActive(false);
		imagemItaliaPause.SetActive(true);
		imagemEspanhaPause.SetActive(false);
		imagemFrancaPause.SetActive(false);
		imagemEstadosUnidosPause.SetActive(false);
		imagemBrasilPause.SetActive(false);
		imagemJapaoPause.SetActive(false);
	}

	/// <summary>
	/// Japanese texts; activates japones and both Japan flag images.
	/// </summary>
	public void Japao() {
		jogar.text = "開始";
		comoJogar.text = "遊び方";
		creditos.text = "信用";
		sair.text = "出口";
		artistas.text = "画家";
		programadores.text = "プログラマ";
		continuar.text = "持続する";
		comoJogarPause.text = "遊び方";
		creditosPause.text = "信用";
		menu.text = "メニュ";
		artistasPause.text = "画家";
		programadoresPause.text = "プログラマ";
		fimJogo.text = "ゲームオーバー";
		menuGameOver.text = "メニュ";
		dia.text = "日:";
		japones.SetActive(true);
		ingles.SetActive(false);
		frances.SetActive(false);
		espanhol.SetActive(false);
		italiano.SetActive(false);
		portugues.SetActive(false);
		imagemJapao.SetActive(true);
		imagemItalia.SetActive(false);
		imagemEspanha.SetActive(false);
		imagemFranca.SetActive(false);
		imagemEstadosUnidos.SetActive(false);
		imagemBrasil.SetActive(false);
		imagemJapaoPause.SetActive(true);
		imagemItaliaPause.SetActive(false);
		imagemEspanhaPause.SetActive(false);
		imagemFrancaPause.SetActive(false);
		imagemEstadosUnidosPause.SetActive(false);
		imagemBrasilPause.SetActive(false);
	}

	/// <summary>
	/// Steps forward and wraps around: 6 becomes 1, and the default 0 becomes 1, which selects
	/// Brasil.
	/// </summary>
	public void ProximoPais() {
		contador++;
		if (contador > 6) {
			contador = 1;
		}
	}

	/// <summary>
	/// Steps back and wraps around: 1 becomes 6, and 0 becomes -1, which is then reset to 6,
	/// selecting Japao.
	/// </summary>
	public void PaisAnterior() {
		contador--;
		if (contador < 1) {
			contador = 6;
		}
	}
}
