/*
 * Tests for level-wide state, each through the script that owns it: the clock and the winning time
 * set when the boss dies, the curtain scene change on losing all lives, the level button routing
 * through the story scene, the kill counter, and the barrier's retreat at the goal. The tests set
 * public fields, run Update through Frames or call public methods, then check text, fields, or the
 * active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level's clock and winning time, the scene curtain, the kill counter and the goal, each
/// through the script that uses it.
/// </summary>
public class PartidaTests : Escena
{
    [Fact]
    public void El_reloj_cuenta_y_al_morir_el_boss_fija_el_tiempo_ganador()
    {
        var boss = Boss(10);
        Time.deltaTime = 1f;
        // At one second per frame, 75 frames read as 1 minute 15 seconds.
        Frames(boss.reloj, 75);
        Assert.Equal("15", boss.t_seg.text);
        Assert.Equal("1", boss.t_min.text);

        // Lowering the boss's life and running it one frame ends the fight. Five more clock frames
        // must copy 1:15 into the winning fields and leave the running clock at 15.
        boss.vida_enemigo = 1.5f;
        Frames(boss, 1);
        Frames(boss.reloj, 5);
        Assert.Equal("15", boss.seg_win.text);
        Assert.Equal("1", boss.min_win.text);
        Assert.Equal("15", boss.t_seg.text);
    }

    [Fact]
    public void Sin_vidas_la_cortina_lleva_a_Niveles()
    {
        var vidas = Crear<contador_items>();
        vidas.corazones = new[] { new GameObject("c1"), new GameObject("c2") };
        vidas.cortina = Crear<logo_script>();
        // With no lives left, a single frame must load the "Niveles" scene through the curtain.
        vidas.num_vida = 0;
        Frames(vidas, 1);
        Assert.Equal("Niveles", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void El_boton_de_nivel_guarda_el_nivel_y_pasa_por_la_historia()
    {
        var videos = Crear<contador_videos>("Cinematicas");
        var boton = Crear<boton_nivel>();
        boton.name_level = "Nivel 2";
        boton.logo = Crear<logo_script>();
        Frames(boton, 1);
        // Passing the name and then firing the logo must store "Nivel 2" on the video counter and
        // open "Anim Historia" first.
        boton.pasar_nombre();
        boton.logo.activar();
        Assert.Equal("Nivel 2", videos.nombre_cargar);
        Assert.Equal("Anim Historia", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Destruir_un_enemigo_lo_cuenta_y_otro_objeto_solo_se_quita()
    {
        var muertes = Crear<UI_script>();
        muertes.num_ui = Crear<Text>();
        var destruir = Crear<destruir_enemy>();
        destruir.contador_muertes = muertes;
        destruir.is_enemy = true;
        var enemigo = destruir.enemigo = new GameObject("enemigo");
        // A destroyed enemy raises the kill count and its text to 1. A destroyed non-enemy is
        // still removed but leaves the count at 1.
        destruir.destruir();
        Frames(muertes, 1);
        Assert.Equal(1, muertes.num);
        Assert.Equal("1", muertes.num_ui.text);
        Assert.False(enemigo);

        destruir.is_enemy = false;
        var caja = destruir.enemigo = new GameObject("caja");
        destruir.destruir();
        Frames(muertes, 1);
        Assert.Equal(1, muertes.num);
        Assert.False(caja);
    }

    [Fact]
    public void Al_llegar_a_la_meta_la_barrera_se_aleja_del_jugador()
    {
        var meta = Crear<win_game>();
        var player = Crear<BoxCollider2D>("Player", "Player");
        player.transform.position = new Vector3(10, 0, 0);
        var barrera = Crear<barrera_virus>();
        barrera.win = meta;
        barrera.player = player.transform;
        barrera.start_move = true;
        Time.deltaTime = 0.5f;
        Frames(barrera, 6);
        float cerca = barrera.transform.position.x;
        Assert.True(cerca > 0);

        // Touching the goal sets activar. On the barrier's next frame it stops chasing and moves
        // back from its last position.
        meta.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.True(meta.activar);
        Frames(barrera, 1);
        Assert.False(barrera.start_move);
        Assert.True(barrera.transform.position.x < cerca);
    }
}
