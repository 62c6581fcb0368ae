/*
 * Moves one of the two players with a CharacterController, relative to the main camera's flattened
 * axes read at start, using that player's axis and menu bindings. Movement stops while the player
 * holds any of their interaction buttons, and the animator gets state 2 when moving and 1 when
 * still.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class ControlePersonagem : MonoBehaviour {
  [SerializeField]
  private bool jogadorUm = true;
  [SerializeField]
  private float velocidade = 3.0f;
  [SerializeField]
  private Menu canvasMenu = null;

  private CharacterController controller;
  private Animator mecanim;
  private Vector3 cameraDireita;
  private Vector3 cameraFrente;

  void Start() {
    controller = GetComponent<CharacterController>();
    mecanim = GetComponent<Animator>();
    // The axes are read once, so rotating the camera later does not change the controls.
    AtualizarVetoresCamera();
  }

  private void Update() {
    Movimentar();
    if (canvasMenu &&
        (jogadorUm ? Input.GetButtonDown("Menu-p1")
                   : Input.GetButtonDown("Menu-p2"))) {
      canvasMenu.Pause();
    }
  }

  private Vector3 CalcularInputMovimento() {
    var inputMovimento = Vector3.zero;
    if (jogadorUm) {
      inputMovimento = Input.GetAxisRaw("Vertical-p1") * cameraFrente +
                       Input.GetAxisRaw("Horizontal-p1") * cameraDireita;
    } else {
      inputMovimento = Input.GetAxisRaw("Vertical-p2") * cameraFrente +
                       Input.GetAxisRaw("Horizontal-p2") * cameraDireita;
    }

    return inputMovimento;
  }

  private void Movimentar() {
    // The conditional binds looser than ||, so player one checks only InteracaoGordin and player
    // two any of its three buttons.
    if (jogadorUm ? Input.GetButton("InteracaoGordin")
                  : Input.GetButton("InteracaoMagrin") ||
                        Input.GetButton("AguaMagrin") ||
                        Input.GetButton("MadeiraMagrin")) {
      return;
    }
    // Normalizing gives full speed for any non-zero input and keeps diagonals from moving faster.
    Vector3 inputMovimento = CalcularInputMovimento().normalized;

    controller.Move(inputMovimento * velocidade * Time.deltaTime);
    if (inputMovimento != Vector3.zero && mecanim) {
      transform.rotation =
          Quaternion.LookRotation(inputMovimento, transform.up);
      mecanim.SetInteger("state", 2);
    }
    if (inputMovimento == Vector3.zero && mecanim) {
      mecanim.SetInteger("state", 1);
    }
  }

  private void AtualizarVetoresCamera() {
    cameraFrente = Camera.main.transform.forward;
    cameraFrente.y = 0f;
    cameraFrente.Normalize();

    cameraDireita = Camera.main.transform.right;
    cameraDireita.y = 0f;
    cameraDireita.Normalize();
  }
}
