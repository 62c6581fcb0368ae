/*
 * Drives each game feature through player inputs and checks the outcome: logos and menus,
 * languages, movement and camera, forest life and days, event draws, and clearing every kind of
 * threat. Every test starts on a freshly loaded scene; most call Comecar to start play with the
 * draw timer parked, force a threat with Sortear, hold buttons and axes through Input, then
 * advance frames and assert on objects, UI, audio and ControladorJogo's fields. Incendio2 builds
 * by hand the objects an Incendio2 needs and is also used by Regras. Gordin and Magrin are the two
 * player transforms, moved by the p1 and p2 inputs.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of shared/jobs.md, in its order.</summary>
public class Trabalhos : Jogo {
  static ControladorJogo Jogo => ControladorJogo.Singleton;
  static Transform Gordin => ControladorGordin.Singleton.transform;
  static Transform Magrin => ControladorMagrin.Singleton.transform;
  /// <summary>
  /// Reads the Animator's "state" integer; the tests expect 2 while walking, 3 while an interaction
  /// is held and 1 afterwards.
  /// </summary>
  static int Estado(Transform jogador) => jogador.GetComponent<Animator>().GetInteger("state");

  [Fact]
  public void Logos_levam_ao_jogo() {
    SceneManager.LoadScene(0);
    Engine.Frame();
    GameObject logo1 = Obj("Logo1"), logo2 = Obj("Logo2");
    Assert.False(logo2.activeSelf);
    Achar<Logo>().TrocarLogo();
    Assert.False(logo1.activeSelf);
    Assert.True(logo2.activeSelf);
    Achar<Logo>().CarregarCena();
    // The new scene loads on the next frame, which removes scene 0's logos and brings in the game
    // controller.
    Engine.Frame();
    Assert.False(logo2);
    Assert.True(ControladorJogo.Singleton);
  }

  [Fact]
  public void StartGame_solta_o_tempo_e_clareia_a_tela() {
    Engine.Frame();
    // Before StartGame the clock is stopped: two seconds of frames leave timeScale at 0 and life
    // at its 10000 cap.
    Esperar(2);
    Assert.Equal(0, Time.timeScale);
    Assert.Equal(10000, Jogo.vidaFloresta);
    Achar<Menu>().StartGame();
    Assert.Equal(1, Time.timeScale);
    Assert.True(Jogo.sliderVidaFloresta.gameObject.activeSelf && Jogo.diaCanvas.gameObject.activeSelf);
    Assert.False(Obj("Bandeira").activeSelf);
    Assert.False(Cursor.visible);
    Esperar(0.76f);
    Assert.True(Jogo.telaPreta.gameObject.activeSelf);
    // The black screen fades out: alpha is near 0.5 at 0.76 s, and the screen is off by 1.56 s.
    Assert.InRange(Jogo.telaPreta.color.a, 0.45f, 0.55f);
    Esperar(0.8f);
    Assert.False(Jogo.telaPreta.gameObject.activeSelf);
  }

  [Fact]
  public void Escape_volta_do_painel_CarregarCena_recomeca_e_Sair_encerra() {
    Engine.Frame();
    Obj("Creditos").SetActive(true);
    // Escape from a side panel such as the credits returns to the main menu.
    Input.PressKey(KeyCode.Escape);
    Engine.Frame();
    Assert.True(Obj("MenuPrincipal").activeSelf);
    Assert.False(Obj("Creditos").activeSelf);
    Achar<Menu>().StartGame();
    ControladorJogo antigo = Jogo;
    // Reloading on the next frame replaces the controller and stops the clock again; Sair's effect
    // is read from Engine.quitting.
    Achar<Menu>().CarregarCena();
    Engine.Frame();
    Assert.False(antigo);
    Assert.True(Jogo);
    Assert.Equal(0, Time.timeScale);
    Achar<Menu>().Sair();
    Assert.True(Engine.quitting);
  }

  [Fact]
  public void Menu_p1_pausa_e_Menu_p2_retoma() {
    Comecar();
    Apertar("Menu-p1");
    Assert.Equal(0, Time.timeScale);
    Assert.True(Obj("Pausa").activeSelf);
    Assert.False(Jogo.sliderVidaFloresta.gameObject.activeSelf || Jogo.diaCanvas.gameObject.activeSelf || Obj("PainelDia").activeSelf);
    Assert.True(Obj("Bandeira").activeSelf && Cursor.visible);
    Apertar("Menu-p2");
    Assert.Equal(1, Time.timeScale);
    Assert.False(Obj("Pausa").activeSelf);
    Assert.True(Jogo.sliderVidaFloresta.gameObject.activeSelf && Obj("PainelDia").activeSelf);
    Assert.False(Obj("Bandeira").activeSelf || Cursor.visible);
    // Continue resumes from the pause just as Menu-p2 does.
    Apertar("Menu-p1");
    Achar<Menu>().Continue();
    Assert.Equal(1, Time.timeScale);
  }

  [Fact]
  public void ProximoPais_troca_os_textos_e_as_bandeiras_no_quadro_seguinte() {
    Engine.Frame();
    Idioma idioma = Achar<Idioma>();
    FieldInfo[] campos = typeof(Idioma).GetFields();
    Text[] textos = campos.Where(c => c.FieldType == typeof(Text)).Select(c => (Text)c.GetValue(idioma)).ToArray();
    GameObject[] objetos = campos.Where(c => c.FieldType == typeof(GameObject)).Select(c => (GameObject)c.GetValue(idioma)).ToArray();
    string[] antes = textos.Select(t => t.text).ToArray();
    idioma.ProximoPais();
    // Nothing changes yet: the new language is applied on the next frame.
    Assert.Equal(antes, textos.Select(t => t.text));
    Engine.Frame();
    // Reflection over the public fields finds 15 texts and 18 objects; every text must differ from
    // before, and only the three named objects stay on.
    Assert.Equal(15, textos.Length);
    Assert.All(textos.Zip(antes), par => Assert.NotEqual(par.Second, par.First.text));
    Assert.Equal("START", idioma.jogar.text);
    Assert.Equal(18, objetos.Length);
    Assert.Equal(new[] { "imagemEstadosUnidos", "imagemEstadosUnidosPause", "ingles" },
                 objetos.Where(o => o.activeSelf).Select(o => o.name).OrderBy(n => n, StringComparer.Ordinal));
  }

  [Fact]
  public void Eixo_vertical_seleciona_JOGAR_e_desligar_limpa() {
    Engine.Frame();
    EventSystem sistema = Achar<EventSystem>();
    Assert.Null(sistema.currentSelectedGameObject);
    // Selection stays empty until the vertical axis moves; then JOGAR is picked, and turning the
    // menu off clears it at once, without a frame.
    Input.SetAxis("Vertical", -1);
    Engine.Frame();
    Assert.Same(Obj("Jogar"), sistema.currentSelectedGameObject);
    Obj("MenuPrincipal").SetActive(false);
    Assert.Null(sistema.currentSelectedGameObject);
  }

  [Fact]
  public void Manete_mostra_o_botao_do_controle_e_teclado_o_do_PC() {
    Engine.Frame();
    Assert.True(Obj("BotaoPC").activeSelf);
    // A non-empty joystick name counts as a controller; a list of only empty names switches back
    // to the keyboard buttons.
    Input.SetJoystickNames("", "Controle");
    Engine.Frame();
    Assert.True(Jogo.manete);
    Assert.True(Obj("BotaoXbox").activeSelf);
    Assert.False(Obj("BotaoPC").activeSelf);
    Input.SetJoystickNames("");
    Engine.Frame();
    Assert.False(Jogo.manete);
    Assert.True(Obj("BotaoPC").activeSelf);
  }

  [Fact]
  public void Eixos_movem_cada_jogador_pela_camera_e_interacao_o_prende() {
    Comecar();
    Vector3 g0 = Gordin.position, m0 = Magrin.position;
    Input.SetAxis("Vertical-p1", 1);
    Input.SetAxis("Horizontal-p2", -1);
    Esperar(1);
    // One second at full axis moves exactly 3 units over Esperar's 50 frames, so the speed is 3
    // units a second.
    Assert.True(Gordin.position - g0 == new Vector3(0, 0, 3), (Gordin.position - g0).ToString());
    Assert.True(Magrin.position - m0 == new Vector3(-3, 0, 0));
    // p1's vertical axis moves along +z and p2's horizontal along x, each player turned to face
    // where it walks.
    Assert.True(Gordin.forward == Vector3.forward && Magrin.forward == -Vector3.right);
    Assert.Equal(2, Estado(Gordin));
    Input.SetButton("InteracaoGordin", true);
    Vector3 g1 = Gordin.position, m1 = Magrin.position;
    Esperar(0.5f);
    // Holding Gordin's interaction freezes only Gordin; Magrin keeps walking.
    Assert.True(Gordin.position == g1);
    Assert.False(Magrin.position == m1);
    Input.SetButton("InteracaoGordin", false);
    Input.SetAxis("Vertical-p1", 0);
    Engine.Frame();
    Assert.Equal(1, Estado(Gordin));
  }

  [Fact]
  public void Camera_centra_os_jogadores_e_abre_com_a_distancia() {
    Comecar();
    Camera cam = Camera.main;
    Assert.Equal(15, cam.orthographicSize);
    Assert.Equal(DepthTextureMode.Depth, cam.depthTextureMode);
    Input.SetAxis("Horizontal-p1", -1);
    Input.SetAxis("Horizontal-p2", 1);
    Esperar(10);
    Input.SetAxis("Horizontal-p1", 0);
    Input.SetAxis("Horizontal-p2", 0);
    Engine.Frame();
    float distancia = Vector3.Distance(Gordin.position, Magrin.position);
    // Ten seconds at 3 units a second in opposite directions adds 60 units to the starting gap.
    Assert.True(distancia > 60);
    Assert.True(cam.transform.position == (Gordin.position + Magrin.position) / 2 - cam.transform.forward * 100);
    // Size grows with distance: 60 units apart gives 60 × 0.3 + 2 = 20, while the camera sits 100
    // units back from the players' midpoint.
    Assert.Equal(distancia * 0.3f + 2, cam.orthographicSize, 3);
  }

  [Fact]
  public void Barras_ficam_20_pixels_acima_do_jogador() {
    Engine.Frame();
    foreach (string barra in new[] { "BarraGordin", "BarraAgua", "BarraMadeira" }) Obj(barra).SetActive(true);
    Engine.Frame();
    Vector3 acima = new Vector3(0, 20, 0);
    // Each bar sits 20 pixels above its player's screen point; both of Magrin's bars share that
    // point.
    Assert.Equal(Camera.main.WorldToScreenPoint(Gordin.position) + acima, Obj("BarraGordin").transform.position);
    Assert.Equal(Camera.main.WorldToScreenPoint(Magrin.position) + acima, Obj("BarraAgua").transform.position);
    Assert.Equal(Camera.main.WorldToScreenPoint(Magrin.position) + acima, Obj("BarraMadeira").transform.position);
  }

  [Fact]
  public void Vida_limitada_dias_de_240_s_e_fim_de_jogo() {
    Comecar();
    Assert.Equal(10000, Jogo.vidaFloresta);
    Jogo.vidaFloresta = 12000;
    Engine.Frame();
    // Life is clamped to 10000 on the next frame, and the slider shows life over 10000: 2500 gives
    // 0.25.
    Assert.Equal(10000, Jogo.vidaFloresta);
    Jogo.vidaFloresta = 2500;
    Engine.Frame();
    Assert.Equal(0.25f, Jogo.sliderVidaFloresta.value);
    Esperar(239.9f);
    Assert.Equal(0, Jogo.dias);
    Esperar(0.2f);
    // A day lasts 240 s: 239.9 s still shows day 0, and 0.2 s more shows day 1 in the counter.
    Assert.Equal(1, Jogo.dias);
    Assert.Equal("1", Jogo.diaCanvas.text);
    Jogo.vidaFloresta = 0;
    Engine.Frame();
    // Life at 0 ends the game on the next frame: game-over panel shown, cursor visible, clock
    // stopped.
    Assert.True(Obj("GameOver").activeSelf && Jogo.terminouJogo && Cursor.visible);
    Assert.Equal(0, Time.timeScale);
  }

  [Fact]
  public void Sorteio_a_cada_intervalo_menos_um_por_dia() {
    Engine.Frame();
    Engine.Frame();
    ControladorEventos eventos = ControladorEventos.Singleton;
    Assert.Contains(eventos.quarteis, q => q.transform.position == Achar<QuartelGeneral>().transform.position);
    // StartGame is called directly, not through Comecar, so the draw timer keeps its own interval.
    Achar<Menu>().StartGame();
    Esperar(4.9f);
    Assert.DoesNotContain("Sorteando Evento", log.ToString());
    Esperar(0.2f);
    // The first draw falls between 4.9 and 5.1 s; the checks below follow what tipo placed: an
    // object on its spot, one 7 units above its tree, or a cow spawn flagged or a cow already out.
    Assert.Single(log.ToString().Split('\n'), l => l.Trim() == "Sorteando Evento");
    int i = eventos.posAleatoria;
    if (eventos.tipo == 0)
      Assert.True(eventos.spotStatus[i].transform.position == eventos.spots[i].transform.position);
    else if (eventos.tipo == 1)
      Assert.True(eventos.arvoreStatus[i].transform.position == eventos.arvores[i].transform.position + 7 * Vector3.up);
    else
      Assert.True(eventos.respawnBoi[i].GetComponent<Respawn>().evento || Achar<Agente>() != null);
    Jogo.dias = 2;
    // With dias at 2 the test expects a second draw within 3.1 s, against about 5 s for the first.
    Esperar(3.1f);
    Assert.Equal(2, log.ToString().Split('\n').Count(l => l.Trim() == "Sorteando Evento"));
  }

  [Fact]
  public void Gordin_desmonta_o_acampamento_dentro_do_gatilho() {
    Comecar();
    Acampamento acampamento = Sortear<Acampamento>();
    Assert.True(acampamento.barracas.activeSelf);
    int vaga = Array.FindIndex(ControladorEventos.Singleton.spotStatus, s => s);
    Andar("p1", acampamento.transform, 2);
    // About 2 s held inside the trigger clears the camp, frees its slot, logs the reward and plays
    // the completion sound.
    Segurar("InteracaoGordin", 2.1f);
    Assert.False(acampamento);
    Assert.False(ControladorEventos.Singleton.spotStatus[vaga]);
    Assert.Contains("jogador recompensado", log.ToString());
    Assert.True(ControladorAudio.Singleton.Completo.isPlaying);
  }

  [Fact]
  public void Magrin_com_agua_apaga_o_incendio() {
    Comecar();
    Segurar("AguaMagrin", 2.1f);
    Incendio fogo = Sortear<Incendio>();
    Andar("p2", fogo.transform, 3);
    float vida = Jogo.vidaFloresta;
    Engine.Frame();
    // While the fire burns, life drops 1 a frame.
    Assert.Equal(vida - 1, Jogo.vidaFloresta);
    Jogo.vidaFloresta = 5000;
    Segurar("AguaMagrin", 2.1f);
    Assert.False(fogo.queimando);
    // Putting the fire out adds 1000, less the 100 to 103 frames of drain while the 2 s hold runs.
    Assert.InRange(Jogo.vidaFloresta, 5000 + 1000 - 103, 5000 + 1000 - 100);
    Assert.False(ControladorMagrin.Singleton.agua || ControladorMagrin.Singleton.aguaHUD.activeSelf);
    Assert.True(ControladorAudio.Singleton.Completo.isPlaying);
  }

  [Fact]
  public void Quartel_recebe_os_jogadores_e_abastece_Magrin() {
    Comecar();
    QuartelGeneral quartel = Achar<QuartelGeneral>();
    Assert.True(Gordin.position == quartel.respGordin.transform.position);
    Assert.True(Magrin.position == quartel.respMagrin.transform.position);
    ControladorMagrin magrin = ControladorMagrin.Singleton;
    Segurar("AguaMagrin", 2.1f);
    Assert.True(magrin.agua && magrin.aguaHUD.activeSelf);
    Segurar("MadeiraMagrin", 2.1f);
    Assert.True(magrin.madeira && magrin.madeiraHUD.activeSelf);
    // Taking wood empties the water: Magrin carries one at a time.
    Assert.False(magrin.agua || magrin.aguaHUD.activeSelf);
  }

  [Fact]
  public void Cerca_cai_apos_2400_passos_e_Magrin_a_reergue_com_madeira() {
    Comecar();
    Cerca cerca = Achar<Cerca>();
    Segurar("MadeiraMagrin", 2.1f);
    Andar("p2", cerca.transform, 12);
    // Esperar is counted against game time, so the fence is checked at 47.9 s and at 48.2 s,
    // around 2400 frames of 0.02 s.
    Esperar(47.9f - Time.time);
    Assert.False(cerca.wrecked);
    Esperar(0.3f);
    Assert.True(cerca.wrecked && cerca.caida.activeSelf && cerca.spawnVacas.activeSelf);
    Assert.False(cerca.levantada.activeSelf);
    Segurar("MadeiraMagrin", 1);
    Input.SetButton("MadeiraMagrin", true);
    Esperar(0.5f);
    // A fresh 0.5 s hold fills a quarter, so the earlier 1 s hold left no progress; the 1.6 s
    // below brings it to 2.1 s and full.
    Assert.InRange(ControladorMagrin.Singleton.interacaoMadeira.fillAmount, 0.2f, 0.3f);
    Segurar("MadeiraMagrin", 1.6f);
    Assert.False(cerca.wrecked || cerca.caida.activeSelf || cerca.spawnVacas.activeSelf);
    Assert.False(ControladorMagrin.Singleton.madeira || ControladorMagrin.Singleton.madeiraHUD.activeSelf);
  }

  [Fact]
  public void Vaca_anda_drena_e_Gordin_a_espanta() {
    Comecar();
    Respawn respawn = ControladorEventos.Singleton.respawnBoi[0].GetComponent<Respawn>();
    respawn.evento = true;
    Engine.Frame();
    Agente vaca = Achar<Agente>();
    Assert.True(vaca.transform.position == respawn.transform.position);
    float vida = Jogo.vidaFloresta;
    Esperar(1);
    // A cow drains 50 a second, 1 per frame, and after 1 s stands within 8.1 units of its first
    // waypoint.
    Assert.Equal(vida - 50, Jogo.vidaFloresta);
    Assert.True(Vector3.Distance(vaca.transform.position, respawn.wpInicial.transform.position) < 8.1f);
    Andar("p1", vaca.transform, 4);
    vida = Jogo.vidaFloresta = 5000;
    Segurar("InteracaoGordin", 2.1f);
    Assert.False(vaca);
    // Scaring the cow adds exactly 1000.
    Assert.Equal(vida + 1000, Jogo.vidaFloresta);
    Assert.True(ControladorAudio.Singleton.Completo.isPlaying);
  }

  [Fact]
  public void Gordin_abre_a_jaula_e_expulsa_o_Vanessao() {
    Comecar();
    Jogo.vidaFloresta = 5000;
    Jaula jaula = Sortear<Jaula>();
    Andar("p1", jaula.transform, 4);
    Segurar("InteracaoGordin", 2.1f);
    Assert.False(jaula);
    // Opening the cage adds exactly 1000; the Vanessao then drains 1 per frame, and expelling it
    // adds 300 less 100 to 103 frames of drain.
    Assert.Equal(6000, Jogo.vidaFloresta);
    Vanessao vanessao = Sortear<Vanessao>();
    float vida = Jogo.vidaFloresta;
    Engine.Frame();
    Assert.Equal(vida - 1, Jogo.vidaFloresta);
    Andar("p1", vanessao.transform, 7);
    vida = Jogo.vidaFloresta;
    Segurar("InteracaoGordin", 2.1f);
    Assert.False(vanessao);
    Assert.InRange(Jogo.vidaFloresta, vida + 300 - 103, vida + 300 - 100);
  }

  /// <summary>What a scene that places an Incendio2 by a tree does: the tree, its ruin and the particles.</summary>
  internal static Incendio2 Incendio2(float intervalo) {
    Incendio2 fogo = new GameObject("Incendio2").AddComponent<Incendio2>();
    // Three units from Magrin, close enough that the tests act on it without walking.
    fogo.transform.position = Magrin.position + new Vector3(3, 0, 0);
    fogo.arvore = new GameObject("Arvore");
    fogo.arvoreDestruida = new GameObject("ArvoreDestruida");
    fogo.prefabParticula = new GameObject("Particula");
    Engine.Prefab(fogo.prefabParticula);
    fogo.posParticula = new GameObject("PosParticula");
    fogo.intervalo = intervalo;
    // One frame lets the new component start up before queimando is set.
    Engine.Frame();
    fogo.queimando = true;
    return fogo;
  }

  [Fact]
  public void Incendio2_drena_e_Magrin_com_agua_o_apaga() {
    Comecar();
    Segurar("AguaMagrin", 2.1f);
    // A 30 s interval keeps this fire from burning out during the test.
    Incendio2 fogo = Incendio2(30);
    float vida = Jogo.vidaFloresta = 5000;
    Engine.Frame();
    Assert.Equal(vida - 1, Jogo.vidaFloresta);
    Assert.True(fogo.particulaInstanciada);
    vida = Jogo.vidaFloresta;
    // This fire is put out with InteracaoMagrin, where the Incendio test uses AguaMagrin.
    Segurar("InteracaoMagrin", 2.1f);
    Assert.False(fogo);
    Assert.InRange(Jogo.vidaFloresta, vida + 1000 - 103, vida + 1000 - 100);
  }

  [Fact]
  public void Barra_estado_e_relogio_acompanham_a_interacao() {
    Comecar();
    ControladorMagrin magrin = ControladorMagrin.Singleton;
    ControladorAudio audio = ControladorAudio.Singleton;
    Input.SetButton("AguaMagrin", true);
    Esperar(1);
    Assert.True(magrin.interacaoAgua.gameObject.activeSelf);
    // Halfway through the 2 s refill: bar near half, state 3, and Magrin's clock sound playing.
    Assert.InRange(magrin.interacaoAgua.fillAmount, 0.45f, 0.55f);
    Assert.Equal(3, Estado(Magrin));
    Assert.True(audio.RelogioM.isPlaying);
    Esperar(1.2f);
    Assert.True(magrin.agua);
    // Finishing resets the bar to 0, stops the clock and returns to state 1 though the button is
    // still down.
    Assert.False(magrin.interacaoAgua.gameObject.activeSelf || audio.RelogioM.isPlaying);
    Assert.Equal(0, magrin.interacaoAgua.fillAmount);
    Assert.Equal(1, Estado(Magrin));
    Input.SetButton("AguaMagrin", false);
    Input.SetButton("MadeiraMagrin", true);
    Esperar(1);
    Assert.True(magrin.interacaoMadeira.gameObject.activeSelf);
    // The clock plays again for the wood hold and has run past 0.9 s.
    Assert.True(audio.RelogioM.time > 0.9f);
    Input.SetButton("MadeiraMagrin", false);
    Jaula jaula = Sortear<Jaula>();
    Andar("p1", jaula.transform, 4);
    Input.SetButton("InteracaoGordin", true);
    Esperar(1);
    Image barra = ControladorGordin.Singleton.interacao;
    Assert.True(barra.gameObject.activeSelf && audio.RelogioG.isPlaying);
    Assert.InRange(barra.fillAmount, 0.45f, 0.55f);
    Assert.Equal(3, Estado(Gordin));
    Input.SetButton("InteracaoGordin", false);
    Engine.Frame();
    // Letting go midway hides Gordin's bar and stops Gordin's clock.
    Assert.False(barra.gameObject.activeSelf || audio.RelogioG.isPlaying);
  }

  [Fact]
  public void Sons_do_ambiente_seguem_o_tempo() {
    Engine.Frame();
    ControladorAudio audio = ControladorAudio.Singleton;
    AudioSource[] ambiente = { audio.SomAmbiente, audio.SomCigarra, audio.SomCachoeira, audio.SomRio, audio.Theme };
    Assert.All(ambiente, som => Assert.False(som.isPlaying));
    Achar<Menu>().StartGame();
    Engine.Frame();
    // Ambient sounds and the theme play only while the game runs: off before StartGame and off
    // again on pause.
    Assert.All(ambiente, som => Assert.True(som.isPlaying));
    Apertar("Menu-p1");
    Assert.All(ambiente, som => Assert.False(som.isPlaying));
  }

  [Fact]
  public void Sol_gira_15_graus_por_hora_e_a_noite_traz_vagalumes() {
    GerenciadorDiaNoite diaNoite = Achar<GerenciadorDiaNoite>();
    // Set before Comecar so the day starts at 18.5 h.
    Engine.Set(diaNoite, "horaInicial", 18.5f);
    Comecar();
    Light sol = Achar<Light>();
    Assert.Equal(18.5f, diaNoite.HoraAtual, 2);
    Assert.Equal(LightShadows.Hard, sol.shadows);
    Assert.False(diaNoite.vagalume.activeSelf);
    Vector3 antes = sol.transform.forward;
    float hora = diaNoite.HoraAtual;
    // Sixty seconds make one game hour.
    Esperar(60);
    Assert.Equal(hora + 1, diaNoite.HoraAtual, 2);
    float graus = MathF.Acos(antes.x * sol.transform.forward.x + antes.y * sol.transform.forward.y +
                             antes.z * sol.transform.forward.z) * 180 / MathF.PI;
    // The acos of the dot product of the two unit forward vectors is their angle: one hour turns
    // the sun 360 / 24 = 15 degrees.
    Assert.Equal(15, graus, 1);
    Assert.Equal(LightShadows.None, sol.shadows);
    // At 19.5 h shadows are off and vagalume is on.
    Assert.True(diaNoite.vagalume.activeSelf);
    Gradient Gradiente(string nome) => (Gradient)typeof(GerenciadorDiaNoite)
        .GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(diaNoite);
    Assert.Equal(Gradiente("gradienteLuz").Evaluate(diaNoite.HoraAtual / 24), sol.color);
    // Colours come from the private gradients at the fraction of the day: 19.5 / 24 = 0.8125.
    Assert.Equal(Gradiente("gradienteAmbiente").Evaluate(diaNoite.HoraAtual / 24), RenderSettings.ambientLight);
  }
}
