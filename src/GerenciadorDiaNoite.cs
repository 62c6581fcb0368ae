using UnityEngine;

/// <summary>
/// Drives the sun's angle, colour and shadows, plus the fireflies, from an in-game clock in hours
/// from 0 to 24.
/// </summary>
public class GerenciadorDiaNoite : MonoBehaviour {

	[SerializeField]
	private float horaInicial = 8f;
	[SerializeField]
	private float minutosPorHora = 1f;

	[SerializeField]
	private float horaAtual;
	[SerializeField]
	private Light sol;
	[SerializeField]
	private Gradient gradienteLuz;
	[SerializeField]
	private Gradient gradienteAmbiente;

	[SerializeField]
	private float tempoSombraMinimo = 6f;
	[SerializeField]
	private float tempoSombraMaximo = 19f;

	private float rotacaoSol;
	public GameObject vagalume;

	public float HoraAtual {
		get { return horaAtual; }
	}

	private void Start () {
		// Zero would make FixedUpdate divide by zero. The error is only logged, and Start carries
		// on.
		if (minutosPorHora == 0) {
			Debug.LogError("Minutos/hora esta configurado como 0. pls fix");
		}

		sol.transform.rotation = Quaternion.Euler(0f, sol.transform.rotation.eulerAngles.y, 0f);

		// define a rotação inicial do Sol assumindo que 'horaInicial' é 0
		sol.transform.Rotate(Vector3.right, -90f);
		rotacaoSol = 0f;

		horaAtual = horaInicial;
		RotacionarSol();
		AtualizarSombra();
		AtualizarLuzes();
		AtualizarVagalumes();
	}

	private void FixedUpdate () {
		// a diferença de tempo corrigida para atualizar o helper do tempo é: (Time.deltatime / (minutosPorHora * 60f))
		horaAtual = (horaAtual + (Time.deltaTime / (minutosPorHora * 60f))) % 24;
		RotacionarSol();
		AtualizarSombra();
		AtualizarLuzes();
		AtualizarVagalumes();
	}

	// atualiza as cores da luz e ambiente a partir das mudanças no tempo
	private void AtualizarLuzes()
	{
		// Fraction of the day, from 0 at midnight to just under 1. At 12:00 both gradients are
		// read at 0.5.
		float pcDia = horaAtual/24;
		sol.color = gradienteLuz.Evaluate(pcDia);
		RenderSettings.ambientLight = gradienteAmbiente.Evaluate(pcDia);
	}

	// rotaciona o Sol pela quantidade de horas. 24 horas = 360 graus
	private void RotacionarSol() {
		float sunRotation = (horaAtual * 360f) / 24f;
		// Rotates by the change since the last step. At the wrap from 24 to 0 this is about -360
		// degrees, which ends at the same orientation.
		float diffRotation = sunRotation - rotacaoSol;

		sol.transform.Rotate(Vector3.right, diffRotation);
		rotacaoSol = sunRotation;
	}

	// ativa ou desativa as sobras a partir do tempo atual
	private void AtualizarSombra() {
		// adiciona checagem para dia/noite. Uma sombra pode ser, por exemplo, não desenhada durante a noite
		if (horaAtual > tempoSombraMinimo && horaAtual < tempoSombraMaximo) {
			// da para ativar sobras (ativar geração do shadow map)
			sol.shadows = LightShadows.Hard;
		} else {
			// da para desativar sobras (desativar a geração de sobras)
			sol.shadows = LightShadows.None;
		}
	}

	// ativa os vagalumes de acordo com o horario do dia
	private void AtualizarVagalumes() {
		// Optional. When left empty, no fireflies are toggled.
		if (vagalume) {
			// Fireflies show exactly when shadows are off, including the two boundary hours
			// themselves.
			if (horaAtual >= tempoSombraMaximo || horaAtual <= tempoSombraMinimo) {
				vagalume.SetActive(true);
			}
			else {
				vagalume.SetActive(false);
			}
		}
	}
}
