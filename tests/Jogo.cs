using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs on a freshly loaded game scene, built as the start builds it, with input and
/// time driven through the stand-in as a player drives them.
/// </summary>
public abstract class Jogo {
  protected readonly StringWriter log = new StringWriter();

  protected Jogo() {
    Console.SetOut(log);
    Engine.Reset();
    UnityEngine.Random.InitState(7);
    Cenas.Registrar();
    SceneManager.LoadScene(1);
  }

  protected static GameObject Obj(string nome) => Engine.Objects.First(g => g.name == nome);

  protected static T Achar<T>() where T : Component =>
      Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

  protected static void Esperar(float segundos) {
    for (int i = 0; i < Math.Round(segundos / 0.02f); i++) Engine.Frame();
  }

  /// <summary>Menu.StartGame, as the JOGAR button does; without draws unless asked.</summary>
  protected static void Comecar(bool sorteios = false) {
    Engine.Frame();
    Achar<Menu>().StartGame();
    if (!sorteios) ControladorJogo.Singleton.intervaloDesastre = float.MaxValue;
    Engine.Frame();
  }

  protected static void Segurar(string botao, float segundos) {
    Input.SetButton(botao, true);
    Esperar(segundos);
    Input.SetButton(botao, false);
    Engine.Frame();
  }

  /// <summary>Holds a button for one frame, then lets it go for one.</summary>
  protected static void Apertar(string botao) {
    Input.SetButton(botao, true);
    Engine.Frame();
    Input.SetButton(botao, false);
    Engine.Frame();
  }

  /// <summary>Walks a player ("p1" or "p2") to within raio of alvo on the ground; the camera faces +z.</summary>
  protected static void Andar(string jogador, Transform alvo, float raio) {
    Transform t = (jogador == "p1" ? (Component)ControladorGordin.Singleton : ControladorMagrin.Singleton).transform;
    Vector3 Falta() => new Vector3(alvo.position.x - t.position.x, 0, alvo.position.z - t.position.z);
    for (int i = 0; i < 5000 && Falta().magnitude > raio; i++) {
      Input.SetAxis("Horizontal-" + jogador, Falta().normalized.x);
      Input.SetAxis("Vertical-" + jogador, Falta().normalized.z);
      Engine.Frame();
    }
    Input.SetAxis("Horizontal-" + jogador, 0);
    Input.SetAxis("Vertical-" + jogador, 0);
  }

  /// <summary>
  /// Lets Sorteio draw until a T stands, then takes back the other draws, so that only T acts.
  /// </summary>
  protected static T Sortear<T>() where T : Component {
    ControladorEventos eventos = ControladorEventos.Singleton;
    GameObject[] todos = eventos.prefabs, doTipo = todos.Where(p => p.GetComponent<T>() != null).ToArray();
    if (doTipo.Length > 0) eventos.prefabs = doTipo;
    try {
      for (int i = 0; i < 200; i++) {
        eventos.Sorteio();
        T t = Achar<T>();
        if (t == null) continue;
        foreach (GameObject o in eventos.spotStatus.Concat(eventos.arvoreStatus))
          if (o && o != t.gameObject) UnityEngine.Object.Destroy(o);
        foreach (GameObject r in eventos.respawnBoi) r.GetComponent<Respawn>().evento = false;
        Engine.Frame();
        return t;
      }
    } finally {
      eventos.prefabs = todos;
    }
    throw new InvalidOperationException("no " + typeof(T).Name + " drawn");
  }
}
