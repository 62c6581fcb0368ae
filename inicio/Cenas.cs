using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes from plain objects with the scripts of src/, wired as the game
/// uses them. No scene or art is written: a bare object stands for each model.
/// </summary>
public static class Cenas {
  /// <summary>
  /// Scene 0 must stay the logos and 1 the game: the tests call LoadScene(0) and expect the logos
  /// to lead on to the ControladorJogo.
  /// </summary>
  public static void Registrar() {
    SceneManager.Register(0, Logos);
    SceneManager.Register(1, Jogo);
  }

  /// <summary>
  /// The parent is set before the position, so posicao is a world position whatever the parent's
  /// placement. Deactivation comes last, once the object sits in its hierarchy.
  /// </summary>
  static GameObject Obj(string nome, Vector3 posicao = default, Transform pai = null, bool ativo = true) {
    var g = new GameObject(nome);
    g.transform.parent = pai;
    g.transform.position = posicao;
    g.SetActive(ativo);
    return g;
  }

  /// <summary>
  /// An object made inactive gets its component only after SetActive(false) has run.
  /// </summary>
  static T Com<T>(string nome, Transform pai, bool ativo = true) where T : Component =>
      Obj(nome, default, pai, ativo).AddComponent<T>();

  /// <summary>
  /// Everything stands on the ground plane y = 0, so the two arguments are world x and z.
  /// </summary>
  static Vector3 V(float x, float z) => new Vector3(x, 0, z);

  /// <summary>
  /// Places n objects evenly on a circle of radius raio about the origin, named nome plus index.
  /// For example, n = 10 and raio = 16 put Spot0 at (16, 0, 0) and Spot1 at 36°, near (12.94, 0,
  /// 9.40).
  /// </summary>
  static GameObject[] Anel(string nome, int n, float raio) =>
      Enumerable.Range(0, n).Select(i => Obj(nome + i, V(raio * System.MathF.Cos(i * 2 * System.MathF.PI / n),
                                                          raio * System.MathF.Sin(i * 2 * System.MathF.PI / n)))).ToArray();

  static GameObject Gatilho(GameObject g, float raio) {
    Collider c = g.AddComponent<Collider>();
    c.isTrigger = true;
    c.radius = raio;
    return g;
  }

  static GameObject Prefab(GameObject g) {
    Engine.Prefab(g);
    return g;
  }

  // Scene 0: two logos, the second hidden until the first hands over to it.
  static void Logos() {
    // Logo2 is made first and left inactive so it can be handed to Logo1 as proxLogo. The tests
    // expect it hidden until TrocarLogo.
    Transform canvas = Obj("Canvas").transform;
    Image segundo = Com<Image>("Logo2", canvas, false);
    Com<Image>("Logo1", canvas).gameObject.AddComponent<Logo>().proxLogo = segundo;
    segundo.gameObject.AddComponent<Logo>();
  }

  // Scene 1: the game.
  static void Jogo() {
    GameObject camera = Obj("Main Camera");
    // Camera.main finds the camera by this tag, and the tests reach it that way.
    camera.tag = "MainCamera";
    // Pitched 50° down with no yaw, so in the tests vertical input moves along world z and
    // horizontal input along world x.
    camera.transform.rotation = Quaternion.Euler(50, 0, 0);
    Camera cam = camera.AddComponent<Camera>();
    cam.orthographic = true;
    camera.AddComponent<CameraJogo>().cameraMover = true;
    // The tests expect the camera's depthTextureMode to be Depth once the game runs.
    camera.AddComponent<EnableCameraDepthInForward>();

    Light sol = Com<Light>("Sol", null);
    sol.transform.rotation = Quaternion.Euler(50, -30, 0);
    GerenciadorDiaNoite diaNoite = sol.gameObject.AddComponent<GerenciadorDiaNoite>();
    // sol, gradienteLuz and gradienteAmbiente are fields reached by name, and the tests read the
    // gradients as non-public. A misspelt name here still compiles.
    Engine.Set(diaNoite, "sol", sol);
    Engine.Set(diaNoite, "gradienteLuz", Gradiente(new Color(0.1f, 0.1f, 0.3f), new Color(1, 0.95f, 0.8f)));
    Engine.Set(diaNoite, "gradienteAmbiente", Gradiente(new Color(0.05f, 0.05f, 0.15f), new Color(0.6f, 0.6f, 0.6f)));
    // The tests expect this object off at 18.5 h and on an hour later.
    diaNoite.vagalume = Obj("Vagalumes");

    // The interface.
    GameObject canvas = Obj("Canvas");
    Transform ui = canvas.transform;
    GameObject menuPrincipal = Obj("MenuPrincipal", default, ui);
    // Credits, pause and game over start hidden. The main menu, day panel and flags start shown.
    GameObject creditos = Obj("Creditos", default, ui, false);
    GameObject pausa = Obj("Pausa", default, ui, false);
    GameObject painelDia = Obj("PainelDia", default, ui);
    GameObject gameOver = Obj("GameOver", default, ui, false);
    GameObject bandeira = Obj("Bandeira", default, ui);
    Menu menu = canvas.AddComponent<Menu>();
    menu.pause = pausa;
    menu.dia = painelDia;
    menu.gameOver = gameOver;
    menu.bandeira = bandeira;
    // A second Menu on the credits panel, so that Escape hides creditos and shows menuPrincipal
    // again.
    Menu menuCreditos = creditos.AddComponent<Menu>();
    menuCreditos.voltar = menuPrincipal;
    menuCreditos.atual = creditos;
    menuCreditos.pause = pausa;
    menuCreditos.gameOver = gameOver;

    Idioma idioma = canvas.AddComponent<Idioma>();
    // contador runs from 1 to 6 and wraps both ways. The tests expect 2 to show the ingles flag
    // and the EstadosUnidos images.
    idioma.contador = 1;
    idioma.jogar = Com<Text>("Jogar", menuPrincipal.transform);
    idioma.comoJogar = Com<Text>("ComoJogar", menuPrincipal.transform);
    idioma.creditos = Com<Text>("BotaoCreditos", menuPrincipal.transform);
    idioma.sair = Com<Text>("Sair", menuPrincipal.transform);
    idioma.artistas = Com<Text>("Artistas", creditos.transform);
    idioma.programadores = Com<Text>("Programadores", creditos.transform);
    idioma.continuar = Com<Text>("Continuar", pausa.transform);
    idioma.creditosPause = Com<Text>("CreditosPause", pausa.transform);
    idioma.menu = Com<Text>("MenuPause", pausa.transform);
    idioma.comoJogarPause = Com<Text>("ComoJogarPause", pausa.transform);
    idioma.artistasPause = Com<Text>("ArtistasPause", pausa.transform);
    idioma.programadoresPause = Com<Text>("ProgramadoresPause", pausa.transform);
    idioma.fimJogo = Com<Text>("FimJogo", gameOver.transform);
    idioma.menuGameOver = Com<Text>("MenuGameOver", gameOver.transform);
    idioma.dia = Com<Text>("Dia", painelDia.transform);
    // Six flags plus two images per country make the 18 GameObject fields the tests count. Each
    // name must match an Idioma field.
    foreach (string campo in new[] { "portugues", "ingles", "frances", "espanhol", "italiano", "japones" })
      Engine.Set(idioma, campo, Obj(campo, default, bandeira.transform));
    foreach (string pais in new[] { "Brasil", "EstadosUnidos", "Franca", "Espanha", "Italia", "Japao" }) {
      Engine.Set(idioma, "imagem" + pais, Obj("imagem" + pais, default, bandeira.transform));
      Engine.Set(idioma, "imagem" + pais + "Pause", Obj("imagem" + pais + "Pause", default, pausa.transform));
    }

    var navegacao = menuPrincipal.AddComponent<NavegacaoMenu>();
    navegacao.sistemaEventos = Com<EventSystem>("EventSystem", null);
    // The tests expect the first vertical input to select Jogar, and the selection to clear when
    // MenuPrincipal is turned off.
    navegacao.initialElement = idioma.jogar.gameObject;

    Botoes botoes = Com<Botoes>("Botoes", ui);
    // BotaoXbox shows while a named joystick is connected, and BotaoPC otherwise.
    botoes.botaoXbox = Obj("BotaoXbox", default, botoes.transform);
    botoes.botaoPC = Obj("BotaoPC", default, botoes.transform);

    // FadeManager and ControladorJogo share this one black image. It starts hidden and fades the
    // game in after StartGame.
    Image telaPreta = Com<Image>("TelaPreta", ui, false);
    telaPreta.color = Color.black;
    Com<FadeManager>("FadeManager", null).fadeImage = telaPreta;

    ControladorJogo jogo = Com<ControladorJogo>("ControladorJogo", null);
    jogo.gameOver = gameOver;
    jogo.telaPreta = telaPreta;
    // The day counter and the forest-life slider stay hidden until the game starts.
    jogo.diaCanvas = Com<Text>("Dias", ui, false);
    jogo.sliderVidaFloresta = Com<Slider>("VidaFloresta", ui, false);

    ControladorAudio audio = Com<ControladorAudio>("ControladorAudio", null);
    // Each name must match a ControladorAudio field, and the same name is given to the child
    // object.
    foreach (string som in new[] { "SomAmbiente", "SomCigarra", "SomCachoeira", "SomRio", "Theme", "RelogioG", "Completo", "RelogioM" })
      Engine.Set(audio, som, Com<AudioSource>(som, audio.transform));

    // The players, each with its interaction bars.
    Image Barra(string nome, char personagem) {
      // Starts hidden and empty. personagem, 'G' or 'M', ties the bar to its player.
      Image barra = Com<Image>(nome, ui, false);
      barra.fillAmount = 0;
      barra.gameObject.AddComponent<BarraInteracao>().personagem = personagem;
      return barra;
    }
    GameObject Jogador(string nome, Vector3 posicao, bool jogadorUm) {
      GameObject g = Obj(nome, posicao);
      // jogadorUm picks the "-p1" inputs, which drive Gordin, while Magrin reads "-p2". These
      // start points are replaced by the QuartelGeneral resp points once the game starts.
      g.tag = "Player";
      g.AddComponent<CharacterController>();
      g.AddComponent<Animator>();
      ControlePersonagem controle = g.AddComponent<ControlePersonagem>();
      Engine.Set(controle, "jogadorUm", jogadorUm);
      Engine.Set(controle, "canvasMenu", menu);
      return g;
    }
    Jogador("Gordin", V(-2, -4), true).AddComponent<ControladorGordin>().interacao = Barra("BarraGordin", 'G');
    ControladorMagrin magrin = Jogador("Magrin", V(2, -4), false).AddComponent<ControladorMagrin>();
    magrin.aguaHUD = Obj("AguaHUD", default, ui, false);
    magrin.madeiraHUD = Obj("MadeiraHUD", default, ui, false);
    magrin.interacaoAgua = Barra("BarraAgua", 'M');
    magrin.interacaoMadeira = Barra("BarraMadeira", 'M');

    // Cows and their paths; the fence stands across the path of its own spawner.
    GameObject Vaca(string nome) {
      // Speed 2 is what the tests rely on: a cow spawned at (30, 0) is 10 from Waypoint2 and,
      // after 1 s, under 8.1 from it.
      GameObject g = Obj(nome);
      g.AddComponent<Collider>().radius = 1;
      g.AddComponent<AudioSource>();
      g.AddComponent<Agente>().velocidade = 2;
      return Prefab(g);
    }
    GameObject[] vacas = { Vaca("Vaca"), Vaca("Boi"), Vaca("Bezerro") };
    // Waypoint3, 4 and 5 get no options, so each ends its path.
    GameObject Waypoint(string nome, float x, float z, params GameObject[] opcoes) {
      GameObject g = Obj(nome, V(x, z));
      g.AddComponent<Waypoint>().opcoes = opcoes.ToList();
      return g;
    }
    GameObject Respawn(string nome, Vector3 posicao, GameObject inicial) {
      Respawn respawn = Obj(nome, posicao).AddComponent<Respawn>();
      respawn.wpInicial = inicial;
      respawn.vaco = vacas;
      return respawn.gameObject;
    }
    // Cows from the respawn at (30, 0) walk to Waypoint2, then turn to Waypoint3 or Waypoint4.
    GameObject bifurcacao = Waypoint("Waypoint2", 20, 0, Waypoint("Waypoint3", 8, 4), Waypoint("Waypoint4", 8, -4));

    Cerca cerca = Obj("Cerca", V(0, -20)).AddComponent<Cerca>();
    // The child is built at the parent's own position, so its local position is zero. Its "Cerca"
    // tag is what the scripts look for.
    cerca.levantada = Gatilho(Obj("CercaLevantada", V(0, -20), cerca.transform), 3);
    cerca.levantada.tag = "Cerca";
    cerca.caida = Obj("CercaCaida", V(0, -20), cerca.transform, false);
    // This spawner at z = -30 heads for Waypoint5 at z = -8, so its cows must cross the fence at z
    // = -20.
    cerca.spawnVacas = Respawn("RespawnCerca", V(0, -30), Waypoint("Waypoint5", 0, -8));

    // The threats.
    ControladorEventos eventos = Com<ControladorEventos>("ControladorEventos", null);
    // Each index of spots and arvores has a matching slot in spotStatus and arvoreStatus.
    eventos.spots = Anel("Spot", 10, 16);
    eventos.quarteis = new[] { V(-2, -2), V(2, -2), V(-2, 2), V(2, 2) }.Select((p, i) => Obj("PontoQuartel" + i, p)).ToArray();
    eventos.arvores = Anel("Arvore", 20, 24);
    // Incendio turns this renderer off when it leaves a dead tree in its place.
    foreach (GameObject arvore in eventos.arvores) arvore.AddComponent<MeshRenderer>();
    eventos.respawnBoi = new[] { Respawn("Respawn", V(30, 0), bifurcacao), cerca.spawnVacas };

    GameObject quartel = Obj("QuartelGeneral");
    QuartelGeneral qg = quartel.AddComponent<QuartelGeneral>();
    qg.respGordin = Obj("RespGordin", V(-2, -3), quartel.transform);
    qg.respMagrin = Obj("RespMagrin", V(2, -3), quartel.transform);
    // The tests find the instance on one of the four quarteis points.
    eventos.quartel = Prefab(quartel);

    GameObject fogo = Gatilho(Obj("Incendio"), 9);
    Incendio incendio = fogo.AddComponent<Incendio>();
    // false hands the fire to Magrin, who needs water to put it out.
    incendio.gordin = false;
    incendio.particulas = Obj("Particulas", default, fogo.transform, false);
    incendio.particulas.AddComponent<AudioSource>();
    incendio.arvoreMortaPrefab = Prefab(Obj("ArvoreMorta"));
    eventos.prefabIncendio = Prefab(fogo);

    // modelo names a field of T that gets a hidden child model. gordin decides which player can
    // undo the threat.
    GameObject Ameaca<T>(string modelo, bool gordin) where T : ElementosCenario {
      GameObject g = Gatilho(Obj(typeof(T).Name), 3);
      g.AddComponent<T>().gordin = gordin;
      Engine.Set(g.GetComponent<T>(), modelo, Obj(modelo, default, g.transform, false));
      return Prefab(g);
    }
    GameObject Simples<T>() where T : MonoBehaviour {
      GameObject g = Obj(typeof(T).Name);
      g.AddComponent<T>();
      return Prefab(g);
    }
    eventos.prefabs = new[] {
      Ameaca<Acampamento>("barracas", true), Ameaca<Fazendeiro>("fazendeiro", true),
      Ameaca<JaulaAnimal>("jaula", true), Ameaca<Lenhador>("lenhador", false),
      Ameaca<Lixo>("lixo", false), Ameaca<Mina>("mina", true), Simples<Jaula>(), Simples<Vanessao>() };
  }

  /// <summary>
  /// Night at 0 and 1, full day at 0.5, sampled at hour / 24. At 6 h (t = 0.25) the light colour is
  /// halfway: (0.55, 0.525, 0.55).
  /// </summary>
  static Gradient Gradiente(Color noite, Color dia) => new Gradient {
    colorKeys = new[] { new GradientColorKey(noite, 0), new GradientColorKey(dia, 0.5f), new GradientColorKey(noite, 1) }
  };
}
