/*
 * Drives Boss_controller, its Walking and Jump states, activar_boss and Enemy_boss directly. Each
 * test builds the boss through Escena.Boss, sets fields, sends the engine messages a scene would
 * and counts Update frames to check timing. The animator states are called by hand, so a test
 * decides when enter, update and exit run. Frames update only the object under test, so other
 * scripts, the clock included, stay still.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The boss fight: the boss's health rules, its walk and jump states, the arena start and the
/// flying boss.
/// </summary>
public class BossTests : Escena
{
    /// <summary>
    /// Each row is a health value and the set it should pick: 7 gives set 0, 6 gives set 1 and 4
    /// gives set 2, each with its walk speed, jump time and fall gravity. The tracking speed is 3
    /// plus the set, and the color is the set's entry in colores, whose three colors differ.
    /// </summary>
    [Theory]
    [InlineData(7f, 0, 2f, 3f, 10)]
    [InlineData(6f, 1, 0.5f, 1.5f, 20)]
    [InlineData(4f, 2, 0.1f, 1f, 21)]
    public void La_vida_elige_el_set_de_ataque(float vida, int ataque, float speed_walk, float time_salto, int gravedad)
    {
        var boss = Boss(vida);
        Color[] colores = { new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
        boss.color_1 = colores[0];
        boss.color_2 = colores[1];
        boss.color_3 = colores[2];
        boss.iniciar = true;
        Frames(boss, 1);
        Assert.Equal(ataque, boss.num_ataque);
        Assert.Equal(speed_walk, boss.speed_walk);
        Assert.Equal(time_salto, boss.time_salto);
        Assert.Equal(gravedad, boss.gravedad_caida);
        Assert.Equal(3 + ataque, boss.velocidad_rastreo);
        Assert.Equal(colores[ataque], boss.sprite_boss.color);
    }

    [Fact]
    public void La_espuma_quita_vida_solo_en_la_pelea_y_mientras_toca()
    {
        var boss = Boss(10);
        var espuma = Crear<BoxCollider2D>("espuma", "espuma_fuego");
        boss.gameObject.SendMessage("OnTriggerStay2D", espuma);
        // Before iniciar the foam does nothing, even over 5 frames.
        Frames(boss, 5);
        Assert.Equal(10f, boss.vida_enemigo);

        boss.iniciar = true;
        Frames(boss, 1);
        // The first frame of contact in the fight tints the boss red, and 5 more frames take one
        // point.
        Assert.Equal(Color.red, boss.sprite_boss.color);
        Frames(boss, 5);
        Assert.Equal(9f, boss.vida_enemigo);
        boss.gameObject.SendMessage("OnTriggerExit2D", espuma);
        Frames(boss, 10);
        Assert.Equal(9f, boss.vida_enemigo);
    }

    [Fact]
    public void Una_pared_gira_al_boss_una_vez()
    {
        var boss = Boss(10);
        boss.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("pared") { tag = "pared" } });
        // Two frames after the wall the boss still faces -1, so it turns once and not on each
        // frame.
        Frames(boss, 2);
        Assert.Equal(-1f, boss.transform.localScale.x);
        Assert.Equal(-1, boss.direccion);
    }

    [Fact]
    public void Bajo_2_de_vida_muere_y_muestra_la_victoria()
    {
        // 1.5 is under the threshold of 2, so one frame ends the fight and sets muerte.
        var boss = Boss(1.5f);
        boss.sonido_festejo.enabled = false;
        boss.iniciar = boss.caminar = true;
        Frames(boss, 1);
        Assert.False(boss.iniciar);
        Assert.False(boss.caminar);
        Assert.True(boss.anim.GetBool("muerte"));

        // The death animation's events are sent by hand. muerte destroys the boss, which then
        // converts to false.
        boss.gameObject.SendMessage("sond_muerte");
        boss.gameObject.SendMessage("muerte");
        Assert.True(boss.sonido_muerte.isPlaying);
        Assert.True(boss.ui_win.activeSelf);
        Assert.True(boss.sonido_festejo.enabled);
        Assert.False(boss);
    }

    [Fact]
    public void Caminando_salta_en_el_suelo_y_tras_varios_saltos_pasa_al_salto()
    {
        var boss = Boss(10);
        var caminar = new Walking();
        boss.speed_walk = 0.25f;
        caminar.OnStateEnter(boss.anim, default, 0);
        for (int i = 0; i < 5; i++) caminar.OnStateUpdate(boss.anim, default, 0);
        Assert.Equal(0, boss.contador_salto);

        boss.is_ground = true;
        // Five updates in the air gave no jump; on the ground, three updates give one jump with
        // velocity (-4, 40).
        for (int i = 0; i < 3; i++) caminar.OnStateUpdate(boss.anim, default, 0);
        Assert.Equal(1, boss.contador_salto);
        Assert.Equal(new Vector2(-4, 40), boss.rg.velocity);

        boss.iniciar = boss.caminar = true;
        boss.cuantos_saltos = 0;
        // Mask 1 selects layer 0, the default layer of the new box at the origin where the boss
        // stands, so the boss is on the ground.
        boss.what_is_ground = 1;
        Crear<BoxCollider2D>("suelo");
        Frames(boss, 1);
        Assert.False(boss.caminar);
        // With 0.1 s frames, the jump is not yet asked for after 2.6 s in total, but it is by 3.6
        // s.
        Frames(boss, 25);
        Assert.False(boss.salto);
        Frames(boss, 10);
        Assert.True(boss.salto);
        Assert.False(boss.caminar);

        // Jump ends the jump; on the ground, walking resumes and no new jump is asked for.
        boss.salto = false;
        Frames(boss, 2);
        Assert.True(boss.caminar);
        Assert.False(boss.salto);
    }

    [Fact]
    public void El_salto_sigue_al_jugador_en_el_cielo_y_cae_con_la_gravedad_del_set()
    {
        var boss = Boss(10);
        var salto = new Jump();
        boss.pos_player.position = new Vector3(5, 0, 0);
        boss.pos_sky.position = new Vector3(0, 10, 0);
        boss.velocidad_rastreo = 3;
        boss.time_salto = 0.25f;
        boss.gravedad_caida = 20;
        boss.salto = true;
        salto.OnStateEnter(boss.anim, default, 0);
        salto.OnStateUpdate(boss.anim, default, 0);
        Assert.Equal(0f, boss.transform.position.y);

        // Until salto_up the boss stays put. Afterwards the sky point moves over the player, and
        // one update puts the boss at (1.5, 3). That is 0.3 of the way from (0, 0) to (5, 10),
        // which equals velocidad_rastreo 3 times deltaTime 0.1.
        boss.gameObject.SendMessage("salto_up");
        salto.OnStateUpdate(boss.anim, default, 0);
        Assert.False(boss.rg.simulated);
        Assert.Equal(new Vector3(5, 10, 0), boss.pos_sky.position);
        Assert.Equal(new Vector3(1.5f, 3, 0), boss.transform.position);
        // Two more updates at 0.1 s each are enough for time_salto 0.25 to end the jump.
        salto.OnStateUpdate(boss.anim, default, 0);
        salto.OnStateUpdate(boss.anim, default, 0);
        Assert.False(boss.salto);

        // Leaving the state hands the fall back to the body, with gravedad_caida as its gravity
        // scale.
        salto.OnStateExit(boss.anim, default, 0);
        Assert.Equal(20f, boss.rg.gravityScale);
        Assert.True(boss.rg.simulated);
        Assert.False(boss.salto_rastreo);
    }

    [Fact]
    public void Al_salir_de_la_entrada_la_pelea_empieza_a_los_10_s()
    {
        var boss = Boss(10);
        var entrada = Crear<activar_boss>();
        entrada.boss = boss;
        entrada.box = Crear<BoxCollider2D>();
        entrada.box.isTrigger = true;
        entrada.items = new[] { Crear<aparecer_items>(), Crear<aparecer_items>(), Crear<aparecer_items>() };
        entrada.vida_boss = boss.vida_ui.gameObject;
        entrada.vida_boss.SetActive(false);
        entrada.gameObject.SendMessage("OnTriggerExit2D", Crear<BoxCollider2D>("Player", "Player"));
        // With 1 s frames, the items, the life bar and the solid wall arrive by the tenth second,
        // and iniciar only in the eleventh.
        Time.deltaTime = 1f;
        Frames(entrada, 10);
        Assert.All(entrada.items, i => Assert.True(i.actividado));
        Assert.True(entrada.vida_boss.activeSelf);
        Assert.False(entrada.box.isTrigger);
        Assert.False(boss.iniciar);
        Frames(entrada, 1);
        Assert.True(boss.iniciar);
    }

    [Fact]
    public void El_boss_volador_persigue_arriba_y_ataca_tras_mas_de_10_golpes()
    {
        var volador = Crear<Enemy_boss>();
        volador.anim = volador.gameObject.AddComponent<Animator>();
        volador.boss = new GameObject("boss").transform;
        volador.player = new GameObject("player").transform;
        volador.player.position = new Vector3(4, 0, 0);
        volador.perseguir = true;
        volador.speed = 5;
        Time.deltaTime = 1f;
        // One 1 s frame at speed 5 takes the boss from the origin to (2, 5).
        Frames(volador, 1);
        Assert.Equal(new Vector3(2, 5, 0), volador.boss.position);

        var espuma = Crear<BoxCollider2D>("espuma", "espuma_fuego");
        // Ten hits are not enough. The eleventh starts the attack within two frames, stopping the
        // chase and moving the boss to (4, 3).
        for (int i = 0; i < 10; i++) volador.gameObject.SendMessage("OnTriggerEnter2D", espuma);
        Frames(volador, 1);
        Assert.False(volador.ataque);
        volador.gameObject.SendMessage("OnTriggerEnter2D", espuma);
        Frames(volador, 2);
        Assert.False(volador.perseguir);
        Assert.True(volador.anim.GetBool("atack_2"));
        Assert.Equal(new Vector3(4, 3, 0), volador.boss.position);
    }
}
