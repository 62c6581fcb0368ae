using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's start: loads the scenes, then reads commands, one a line, from standard input
/// until Application.Quit or the end of input, and hands them to the game as the engine would.
/// </summary>
static class Programa {
  static readonly string[] botoes = { "InteracaoGordin", "InteracaoMagrin", "AguaMagrin", "MadeiraMagrin", "Menu-p1", "Menu-p2" };
  static readonly string[] eixos = { "Horizontal-p1", "Vertical-p1", "Horizontal-p2", "Vertical-p2", "Vertical" };
  static readonly CultureInfo numeros = CultureInfo.InvariantCulture;

  /// <summary>An optional number fixes the random seed, so that a session plays the same each time.</summary>
  static void Main(string[] args) {
    if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
    Cenas.Registrar();
    SceneManager.LoadScene(0);
    string linha;
    while (!Engine.quitting && (linha = Console.ReadLine()) != null) {
      string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
      try {
        if (p.Length > 0 && !Executar(p)) Console.WriteLine("comando ou nome desconhecido: " + linha);
      } catch (FormatException) {
        Console.WriteLine("valor inválido: " + linha);
      } catch (TargetInvocationException e) {
        // As in Unity, an exception in what a button calls is logged and the game goes on.
        Console.Error.WriteLine(e.InnerException);
      }
    }
  }

  static bool Executar(string[] p) {
    switch (p[0]) {
      case "segurar" or "soltar" when p.Length == 2 && botoes.Contains(p[1]):
        Input.SetButton(p[1], p[0] == "segurar");
        return true;
      case "eixo" when p.Length == 3 && eixos.Contains(p[1]):
        Input.SetAxis(p[1], float.Parse(p[2], numeros));
        return true;
      case "tecla" when p.Length == 2 && Enum.TryParse(p[1], out KeyCode tecla) && tecla != KeyCode.None:
        Input.PressKey(tecla);
        return true;
      case "manete":
        Input.SetJoystickNames(p.Length > 1 ? new[] { string.Join(' ', p.Skip(1)) } : new string[0]);
        return true;
      case "clicar" when p.Length is 2 or 3:
        return Clicar(p[1], p.ElementAtOrDefault(2));
      case "esperar" when p.Length == 2:
        Esperar(float.Parse(p[1], numeros));
        return true;
      case "tela" when p.Length == 1:
        Tela();
        return true;
    }
    return false;
  }

  // What a UI button or an animation event does: a public method of the first active script of
  // that type, or else of the object of that name.
  static bool Clicar(string alvoMetodo, string valor) {
    int ponto = alvoMetodo.LastIndexOf('.');
    if (ponto < 0) return false;
    string nome = alvoMetodo[..ponto];
    object alvo = Engine.Objects.Where(g => g.activeInHierarchy)
                      .SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == nome)
                  ?? (object)Engine.Objects.FirstOrDefault(g => g.name == nome);
    MethodInfo metodo = alvo?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
        .FirstOrDefault(m => m.Name == alvoMetodo[(ponto + 1)..] && m.GetParameters().Length == (valor == null ? 0 : 1));
    if (metodo == null) return false;
    metodo.Invoke(alvo, valor == null ? null : new[] { Convert.ChangeType(valor, metodo.GetParameters()[0].ParameterType, numeros) });
    return true;
  }

  static void Esperar(float segundos) {
    for (int i = 0; i < Math.Round(segundos / 0.02f) && !Engine.quitting; i++) Engine.Frame(0.02f);
    ControladorJogo jogo = ControladorJogo.Singleton;
    Console.WriteLine(jogo ? string.Format(numeros, "tempo {0:F2} s, dia {1}, vida da floresta {2}", Time.time, jogo.dias, jogo.vidaFloresta)
                           : string.Format(numeros, "tempo {0:F2} s", Time.time));
  }

  static void Tela() {
    Console.WriteLine(string.Format(numeros, "-- tempo {0:F2} s, escala {1}, cursor {2}", Time.time, Time.timeScale, Cursor.visible ? "visível" : "oculto"));
    foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy)) {
      var partes = g.GetComponents<Component>().Select(Estado).Where(e => e != null);
      Console.WriteLine(g.name + " " + g.transform.position + " " + string.Join(", ", partes));
    }
  }

  static string Estado(Component c) => c switch {
    Text t => "texto \"" + t.text + "\"",
    Image i => string.Format(numeros, "imagem {0:F2} {1}", i.fillAmount, i.color),
    Slider s => string.Format(numeros, "barra {0:F3}", s.value),
    AudioSource a => a.isPlaying ? "tocando" : null,
    Animator a => "estado " + a.GetInteger("state"),
    Light l => "luz " + l.color + " sombras " + l.shadows,
    Camera k => string.Format(numeros, "câmera {0:F2}", k.orthographicSize),
    _ => null
  };
}
