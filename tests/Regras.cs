/*
 * Checks the game's edge rules: penalties and rewards, wrong inputs, pause and game-over guards,
 * language wrap-around, interrupted refills, full draws, burned trees and cows. Each test starts
 * from the freshly loaded scene of the Jogo base, usually starts play with Comecar, forces a
 * threat with Sortear or sets controller fields by hand, then runs frames and asserts on objects
 * and on console lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Regras : Jogo {
  static ControladorJogo Jogo => ControladorJogo.Singleton;
  static ControladorMagrin Magrin => ControladorMagrin.Singleton;
  /// <summary>
  /// Only whole lines equal to texto count, after trimming the carriage return a Windows newline
  /// leaves: "jogador penalizado" printed twice gives 2.
  /// </summary>
  int Linhas(string texto) => log.ToString().Split('\n').Count(l => l.Trim() == texto);

  [Fact]
  public void Ameaca_esquecida_penaliza_uma_vez_e_libera_a_vaga() {
    Comecar();
    Lenhador lenhador = Sortear<Lenhador>();
    float marcador = Time.time;
    // With s => s, Object's bool conversion finds the one slot still holding a live object, since
    // Sortear destroyed the other draws and ran a frame.
    int vaga = Array.FindIndex(ControladorEventos.Singleton.spotStatus, s => s);
    Andar("p2", lenhador.transform, 2);
    // The wait ends 29.5 s after the draw whatever the walk took; the threat still stands at 29.8
    // s and is gone by 30.8 s, cancelling Magrin's running interaction.
    Esperar(29.5f - (Time.time - marcador));
    Input.SetButton("MadeiraMagrin", true);
    Esperar(0.3f);
    Assert.True(lenhador);
    Esperar(1);
    Assert.False(lenhador);
    Assert.False(Magrin.interagindo || Magrin.interacaoMadeira.gameObject.activeSelf);
    Assert.False(ControladorEventos.Singleton.spotStatus[vaga]);
    Assert.Equal(1, Linhas("jogador penalizado"));
    Assert.Equal(0, Linhas("jogador recompensado"));
  }

  [Fact]
  public void Botao_errado_ou_fora_do_gatilho_nao_avanca_e_a_madeira_enche_a_barra_de_madeira() {
    Comecar();
    Lixo lixo = Sortear<Lixo>();
    void SemAvanco(string botao) {
      Input.SetButton(botao, true);
      Esperar(0.5f);
      Assert.Equal(0, lixo.desarme);
      Input.SetButton(botao, false);
    }
    // Each try fails for another reason: Magrin far away, Gordin's button in range, then Magrin in
    // range with the water button.
    SemAvanco("MadeiraMagrin");
    Andar("p1", lixo.transform, 2);
    SemAvanco("InteracaoGordin");
    Andar("p2", lixo.transform, 2);
    SemAvanco("AguaMagrin");
    Input.SetButton("MadeiraMagrin", true);
    Esperar(1);
    // One second of the right button gives about half, so the bar fills in about 2 s and the 1.1 s
    // wait below passes full.
    Assert.InRange(lixo.desarme, 0.45f, 0.55f);
    Assert.Equal(lixo.desarme, Magrin.interacaoMadeira.fillAmount);
    Assert.True(Magrin.interacaoMadeira.gameObject.activeSelf);
    Esperar(1.1f);
    Assert.False(lixo);
    Assert.False(Magrin.interagindo);
    Assert.Equal(1, Linhas("jogador recompensado"));
  }

  [Fact]
  public void Pausa_ignorada_antes_do_inicio_e_no_fim_de_jogo() {
    Engine.Frame();
    Apertar("Menu-p1");
    Assert.False(Obj("Pausa").activeSelf);
    Comecar();
    Jogo.vidaFloresta = 0;
    Engine.Frame();
    Apertar("Menu-p2");
    Assert.False(Obj("Pausa").activeSelf);
    Assert.True(Obj("GameOver").activeSelf);
  }

  [Fact]
  public void Idiomas_dao_a_volta_nos_dois_sentidos_e_cada_um_nomeia_o_menu_igual() {
    Engine.Frame();
    Idioma idioma = Achar<Idioma>();
    // contador runs 1 to 6 and wraps both ways: back from 1 gives 6, forward from 6 gives 1.
    idioma.PaisAnterior();
    Assert.Equal(6, idioma.contador);
    idioma.ProximoPais();
    Assert.Equal(1, idioma.contador);
    for (int i = 1; i <= 6; i++) {
      idioma.contador = i;
      Engine.Frame();
      Assert.Equal(idioma.menu.text, idioma.menuGameOver.text);
    }
  }

  [Fact]
  public void Abastecimento_interrompido_ou_longe_do_quartel_recomeca() {
    Comecar();
    Segurar("AguaMagrin", 1.5f);
    // Two holds of 1.5 s add up past the 2 s needed, so no water means progress restarts once the
    // button is let go.
    Segurar("AguaMagrin", 1.5f);
    Assert.False(Magrin.agua);
    Segurar("AguaMagrin", 2.1f);
    Assert.True(Magrin.agua);
    Transform quartel = Achar<QuartelGeneral>().transform;
    Input.SetAxis("Vertical-p2", 1);
    Esperar(5);
    Input.SetAxis("Vertical-p2", 0);
    Assert.True(Vector3.Distance(Magrin.transform.position, quartel.position) > 10);
    Segurar("MadeiraMagrin", 2.5f);
    Assert.False(Magrin.madeira);
  }

  [Fact]
  public void Sorteio_com_vagas_e_arvores_ocupadas_nao_poe_ameaca() {
    Comecar();
    ControladorEventos eventos = ControladorEventos.Singleton;
    // Placeholders take every spot and tree and are already counted in antes, so any object a draw
    // added would change the count.
    for (int i = 0; i < eventos.spotStatus.Length; i++) eventos.spotStatus[i] = new GameObject("ocupada");
    for (int i = 0; i < eventos.arvoreStatus.Length; i++) eventos.arvoreStatus[i] = new GameObject("ocupada");
    int antes = Engine.Objects.Count;
    for (int i = 0; i < 30; i++) eventos.Sorteio();
    Assert.Equal(antes, Engine.Objects.Count);
    Assert.Equal(30, Linhas("Evento Cabrero lançado !"));
  }

  [Fact]
  public void Incendio_esquecido_troca_a_arvore_pela_morta() {
    Comecar();
    Incendio fogo = Sortear<Incendio>();
    ControladorEventos eventos = ControladorEventos.Singleton;
    GameObject arvore = eventos.arvores[Array.FindIndex(eventos.arvoreStatus, a => a)];
    Esperar(30.1f);
    Assert.False(arvore.GetComponent<MeshRenderer>().enabled);
    Assert.Contains(Engine.Objects, g => g.name == "ArvoreMorta(Clone)" && g.transform.position == arvore.transform.position);
    float vida = Jogo.vidaFloresta;
    Esperar(1);
    // Life stays put a second later: the drain ends with the tree.
    Assert.Equal(vida, Jogo.vidaFloresta);
  }

  [Fact]
  public void Incendio2_sem_resposta_destroi_a_arvore_e_as_particulas() {
    Comecar();
    Incendio2 fogo = Trabalhos.Incendio2(1);
    Engine.Frame();
    GameObject particula = fogo.particulaInstanciada;
    Esperar(1.1f);
    Assert.False(fogo.queimando || fogo.arvore.activeSelf);
    Assert.True(fogo.arvoreDestruida.activeSelf);
    Assert.False(particula);
  }

  [Fact]
  public void Vaca_no_fim_do_caminho_custa_300() {
    Comecar();
    ControladorEventos.Singleton.respawnBoi[0].GetComponent<Respawn>().evento = true;
    Engine.Frame();
    Agente vaca = Achar<Agente>();
    // Set to 5000 so the 10000 cap cannot hide any drain.
    float vida = Jogo.vidaFloresta = 5000;
    int passos = 0;
    for (; vaca && passos < 2000; passos++) Engine.Frame();
    // Expected drain is 1 per frame while the cow walks plus 300 at the end: 1000 frames from 5000
    // leave 3700.
    Assert.Equal(vida - passos - 300, Jogo.vidaFloresta);
  }

  [Fact]
  public void Cerca_em_pe_segura_as_vacas_do_seu_respawn_e_barra_as_que_passam() {
    Comecar();
    Cerca cerca = Achar<Cerca>();
    Segurar("MadeiraMagrin", 2.1f);
    Andar("p2", cerca.transform, 12);
    cerca.spawnVacas.GetComponent<Respawn>().evento = true;
    Esperar(0.5f);
    Assert.Null(Achar<Agente>());
    cerca.time = 0.05f;
    Esperar(0.06f);
    Agente vaca = Achar<Agente>();
    Assert.NotNull(vaca);
    Segurar("MadeiraMagrin", 2.1f);
    Assert.False(cerca.wrecked);
    Assert.True(vaca);
    float vida = Jogo.vidaFloresta;
    Esperar(1.5f);
    Assert.False(vaca);
    // At 1 per frame, 1.5 s is 75 frames, so a drop under 80 fits one cow draining until it is
    // gone.
    Assert.InRange(Jogo.vidaFloresta, vida - 80, vida);
  }
}
