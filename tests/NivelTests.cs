/*
 * Tests for the level's scripts, each built bare through the Escena helpers: item spawners,
 * pickups, lives and hearts, bombs, the spray weapon's bar, big coins, the virus barrier, the
 * swing and the checkpoint flag. Each test creates its components, fills their public fields and
 * fixes Time.deltaTime or the Input sets. It then drives Update through Frames or sends Unity
 * message names such as OnTriggerEnter2D through SendMessage. Results are read back from the same
 * public fields, from UI text, or from the objects found in the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level: item spawners, pickups, lives, bombs, the spray weapon, big coins, the virus
/// barrier, the swing and the checkpoint flag.
/// </summary>
public class NivelTests : Escena
{
    /// <summary>
    /// Counts live copies of a prefab by name, since Unity names each instantiated copy after its
    /// source with "(Clone)" appended.
    /// </summary>
    static int Copias(string nombre) => Object.FindObjectsOfType<GameObject>().Count(g => g.name == nombre + "(Clone)");

    /// <summary>
    /// Builds a counter with a Text to write into and an empty heart array, so tests that read
    /// num_ui.text or touch the hearts have both set.
    /// </summary>
    static contador_items Contador()
    {
        var contador = Crear<contador_items>();
        contador.num_ui = Crear<Text>();
        // Unity serializes an unassigned array as empty, not null.
        contador.corazones = new GameObject[0];
        return contador;
    }

    [Fact]
    public void Un_spawner_encendido_trae_un_item_cada_15_s()
    {
        var item = new GameObject("botiquin");
        var spawner = Crear<aparecer_items>();
        spawner.items = new[] { item };
        spawner.transform.position = new Vector3(3, 4, 0);
        // Each frame counts as one whole second, so frame counts below read as seconds.
        Time.deltaTime = 1f;
        // Twenty frames while the spawner is still off must produce nothing.
        Frames(spawner, 20);
        Assert.Equal(0, Copias("botiquin"));

        spawner.actividado = true;
        // Once switched on, fifteen frames give no copy and the sixteenth gives the first one,
        // which must sit at the spawner's position (3, 4, 0).
        Frames(spawner, 15);
        Assert.Equal(0, Copias("botiquin"));
        Frames(spawner, 1);
        Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("botiquin(Clone)").transform.position);
        // Sixteen more frames bring a second copy.
        Frames(spawner, 16);
        Assert.Equal(2, Copias("botiquin"));
    }

    [Fact]
    public void Los_items_cuentan_y_las_vidas_suben_hasta_3_y_se_ven_en_corazones()
    {
        var contador = Contador();
        contador.name_tag = "moneda";
        contador.corazones = new[] { new GameObject("c1"), new GameObject("c2") };
        // With name_tag set to "moneda", touching the "moneda" collider counts one item, shown as
        // "1" after the next frame.
        contador.gameObject.SendMessage("OnTriggerEnter2D", Crear<BoxCollider2D>("moneda", "moneda"));
        Frames(contador, 1);
        Assert.Equal("1", contador.num_ui.text);

        var vida = Crear<BoxCollider2D>("vida", "item");
        // Starting from two lives, one pickup must raise them to 3, and a second pickup must leave
        // them at 3.
        contador.num_vida = 2;
        contador.gameObject.SendMessage("OnTriggerEnter2D", vida);
        Frames(contador, 1);
        Assert.Equal(3f, contador.num_vida);
        // With 3 lives and two heart objects, the second heart is expected to be shown.
        Assert.True(contador.corazones[1].activeSelf);
        contador.gameObject.SendMessage("OnTriggerEnter2D", vida);
        Frames(contador, 2);
        Assert.Equal(3f, contador.num_vida);

        // Each restar_vida hides one more heart, from the last one back to the first.
        contador.restar_vida = true;
        Frames(contador, 1);
        Assert.True(contador.corazones[0].activeSelf);
        Assert.False(contador.corazones[1].activeSelf);
        contador.restar_vida = true;
        Frames(contador, 1);
        Assert.False(contador.corazones[0].activeSelf);
    }

    [Fact]
    public void La_tecla_lanza_bombas_mientras_quedan()
    {
        var contador = Contador();
        contador.bombas = new GameObject("bomba");
        contador.num_bomba = 2;
        contador.trans_bomba = new GameObject("mano").transform;
        contador.trans_bomba.position = new Vector3(1, 2, 0);
        // With num at 1, key "1" must not throw anything.
        contador.num = 1;
        Input.keysDown.Add("1");
        Frames(contador, 1);
        Assert.Equal(0, Copias("bomba"));

        // Key "2" is held for one frame and then released; by the next frame one bomb exists at
        // the hand's position (1, 2, 0) and the counter reads "0".
        Input.keysDown.Add("2");
        Frames(contador, 1);
        Input.keysDown.Clear();
        Frames(contador, 1);
        Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("bomba(Clone)").transform.position);
        Assert.Equal("0", contador.num_ui.text);
        // A further press of "2" must not add a second bomb.
        Input.keysDown.Add("2");
        Frames(contador, 1);
        Assert.Equal(1, Copias("bomba"));
    }

    [Fact]
    public void La_bomba_vuela_en_arco_levanta_polvo_y_muere()
    {
        var bomba = Crear<bomba_parabolica>();
        bomba.rg = bomba.gameObject.AddComponent<Rigidbody2D>();
        bomba.polvo = bomba.gameObject.AddComponent<Animator>();
        bomba.polvo.enabled = false;
        bomba.direccion = 1;
        // The same push at 16 and at 32 frames a second.
        foreach (float dt in new[] { 1 / 16f, 1 / 32f })
        {
            bomba.rg.velocity = new Vector2(0, 0);
            bomba.gameObject.SendMessage("Start");
            Time.deltaTime = dt;
            Frames(bomba, 10);
            Assert.Equal(new Vector2(-7.5f, 15), bomba.rg.velocity);
        }

        // The player's collider must not raise dust, a wall tagged pared_izquierda must, and
        // "muerte" destroys the bomb, which Unity's object-to-bool conversion then reports as
        // false.
        bomba.gameObject.SendMessage("OnTriggerEnter2D", Crear<BoxCollider2D>("Player", "Player"));
        Assert.False(bomba.polvo.enabled);
        bomba.gameObject.SendMessage("OnTriggerEnter2D", Crear<BoxCollider2D>("pared", "pared_izquierda"));
        Assert.True(bomba.polvo.enabled);
        bomba.gameObject.SendMessage("OnTriggerEnter2D", Crear<BoxCollider2D>("fondo", "muerte"));
        Assert.False(bomba);
    }

    [Fact]
    public void El_arma_se_recarga_se_gasta_y_la_barra_se_desvanece()
    {
        var contador = Contador();
        contador.name_tag = "alcohol";
        contador.arma = true;
        contador.num = 5;
        // The bar reads its count from the same counter that picks up the alcohol, so the pickup
        // and the spraying share one stock.
        var barra = contador.barra_power = Crear<barra_poder>();
        barra.alcohol_ui = contador;
        barra.pos_player = new GameObject("player").transform;
        barra.slider = Crear<Slider>();
        barra.spriteUno = Crear<Image>();
        barra.spriteTwo = Crear<Image>();
        barra.desvanecer = new Color(1, 1, 1, 0);
        barra.gameObject.SendMessage("Start");
        // Picking up alcohol fills the bar to 10 and sets the counter text to "1".
        contador.gameObject.SendMessage("OnTriggerEnter2D", Crear<BoxCollider2D>("alcohol", "alcohol"));
        Frames(contador, 1);
        Assert.Equal(10f, barra.numero);
        Assert.Equal("1", contador.num_ui.text);

        Input.buttons.Add("Jump");
        // Two frames of holding Jump take numero from 10 to 9 and leave the slider at 9.5. At that
        // rate the twenty frames held in all must empty it, bringing num and its text to 0.
        Frames(barra, 2);
        Assert.Equal(9f, barra.numero);
        Assert.Equal(9.5f, barra.slider.value);
        Assert.True(barra.spriteUno.enabled);
        Frames(barra, 18);
        Assert.Equal(0, contador.num);
        Assert.Equal("0", contador.num_ui.text);

        Input.buttons.Clear();
        // After Jump is released, twenty frames are expected to fade both bar sprites to disabled.
        Input.buttonsUp.Add("Jump");
        Frames(barra, 1);
        Input.buttonsUp.Clear();
        Frames(barra, 20);
        Assert.False(barra.spriteUno.enabled);
        Assert.False(barra.spriteTwo.enabled);

        barra.numero = 10;
        // Key "1" must empty a full bar at once.
        Input.keysDown.Add("1");
        Frames(barra, 1);
        Assert.Equal(0f, barra.numero);
    }

    [Fact]
    public void Las_monedotas_cuentan_solo_si_estan_activadas()
    {
        var contador = Crear<contador_items>();
        var monedota = Crear<BoxCollider2D>("monedota", "monedota");
        // The same big coin counts only after monedotas is switched on: 0 before, 1 after.
        contador.gameObject.SendMessage("OnTriggerEnter2D", monedota);
        Frames(contador, 1);
        Assert.Equal(0, contador.contador_monedotas);
        contador.monedotas = true;
        contador.gameObject.SendMessage("OnTriggerEnter2D", monedota);
        Frames(contador, 1);
        Assert.Equal(1, contador.contador_monedotas);
    }

    [Fact]
    public void La_barrera_espera_2_s_y_al_tocar_al_jugador_lo_mata()
    {
        var player = Crear<BoxCollider2D>("Player", "Player");
        player.transform.position = new Vector3(10, 0, 0);
        var barrera = Crear<barrera_virus>();
        barrera.player = player.transform;
        barrera.win = Crear<win_game>();
        barrera.vida = Crear<contador_items>();
        barrera.sonido = Crear<AudioSource>();
        barrera.start_move = true;
        // With start_move set, the barrier must still be at x = 0 after 19 frames and have moved
        // toward the player at x = 10 three frames later.
        Frames(barrera, 19);
        Assert.Equal(0f, barrera.transform.position.x);
        Frames(barrera, 3);
        Assert.True(barrera.transform.position.x > 0);

        // Touching the player sets the linked counter's lives to 0 and starts the sound.
        barrera.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.Equal(0f, barrera.vida.num_vida);
        Assert.True(barrera.sonido.isPlaying);
    }

    [Fact]
    public void El_columpio_lleva_al_jugador_mientras_esta_encima()
    {
        var player = Crear<BoxCollider2D>("Player", "Player");
        var columpio = Crear<columpio>();
        columpio.player = player.transform;
        columpio.der = new GameObject("der").transform;
        columpio.der.position = new Vector3(10, 0, 0);
        columpio.izq = new GameObject("izq").transform;
        columpio.uno = true;
        columpio.speed = 1;
        // While nothing is touching the swing, one frame must leave the player at x = 0.
        Frames(columpio, 1);
        Assert.Equal(0f, player.transform.position.x);

        var choque = new Collision2D { gameObject = player.gameObject };
        // With speed 1 and the right end at x = 10, one frame of contact must move the player to x
        // = 1. After OnCollisionExit2D a further frame must leave the player there.
        columpio.gameObject.SendMessage("OnCollisionStay2D", choque);
        Frames(columpio, 1);
        Assert.Equal(1f, player.transform.position.x);
        columpio.gameObject.SendMessage("OnCollisionExit2D", choque);
        Frames(columpio, 1);
        Assert.Equal(1f, player.transform.position.x);
    }

    [Fact]
    public void La_bandera_enciende_particulas_y_sonido_una_sola_vez()
    {
        var bandera = Crear<bander_script>();
        bandera.particulas = new GameObject("particulas");
        bandera.particulas.SetActive(false);
        bandera.sonido = Crear<AudioSource>();
        bandera.sonido.enabled = false;
        bandera.tiempo = 1;
        var player = Crear<BoxCollider2D>("Player", "Player");
        // The first touch shows the particles and enables the sound. With tiempo at 1, ten frames
        // later both must be off again.
        bandera.gameObject.SendMessage("OnTriggerEnter2D", player);
        Frames(bandera, 1);
        Assert.True(bandera.particulas.activeSelf);
        Assert.True(bandera.sonido.enabled);
        Frames(bandera, 10);
        Assert.False(bandera.particulas.activeSelf);
        Assert.False(bandera.sonido.enabled);

        // A second touch must not bring the particles back.
        bandera.gameObject.SendMessage("OnTriggerEnter2D", player);
        Frames(bandera, 1);
        Assert.False(bandera.particulas.activeSelf);
    }
}
