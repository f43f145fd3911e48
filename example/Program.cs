/*
 * Wires the player, ground, boss, clock, win panel and arena entry by hand, then runs 850 frames
 * of 0.02 s, which is 17 s of game time. Each frame sends Start once to every GameObject seen for
 * the first time, then Update to all of them. It then walks the player and feeds the boss foam.
 * Next it logs health or attack changes, plays the animator state that the boss's bools pick, and
 * applies gravity. Once the boss is gone, each later frame stops after the player step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for the boss level: builds it from the real scripts as its scene would, then
/// plays it frame by frame, with the boss's animator states and a plain gravity.
/// </summary>
static class Program
{
    /// <summary>
    /// Layer of the ground. The boss's ground mask is 1 &lt;&lt; 8 = 256, so only colliders on this
    /// layer count as ground.
    /// </summary>
    const int capa_suelo = 8;

    /// <summary>
    /// Each call makes its own GameObject at (x, y, 0). AddComponent runs the script's Awake before
    /// the caller fills its fields, and Start waits for the frame loop.
    /// </summary>
    static T Crear<T>(string nombre, float x = 0, float y = 0) where T : Component, new()
    {
        var g = new GameObject(nombre);
        g.transform.position = new Vector3(x, y, 0);
        return g.AddComponent<T>();
    }

    static void Main()
    {
        var player = Crear<BoxCollider2D>("Player", 0, 0.5f);
        player.gameObject.tag = "Player";
        var espuma = Crear<BoxCollider2D>("espuma");
        espuma.gameObject.tag = "espuma_fuego";
        // The box spans x from -50 to 50 and y from -2 to 0. A circle of radius 0.6 at the boss's
        // height 0.5 reaches 0.1 into it: dy = 0.5 and 0.25 <= 0.36 in OverlapCircle.
        var suelo = Crear<BoxCollider2D>("suelo", 0, -1);
        suelo.size = new Vector2(100, 2);
        suelo.gameObject.layer = capa_suelo;

        // The boss, standing on the ground at y = 0.5.
        var boss_go = new GameObject("Boss");
        boss_go.transform.position = new Vector3(8, 0.5f, 0);
        var rg = boss_go.AddComponent<Rigidbody2D>();
        var anim = boss_go.AddComponent<Animator>();
        boss_go.AddComponent<SpriteRenderer>();
        var boss = boss_go.AddComponent<Boss_controller>();
        boss.vida_enemigo = 10;
        boss.direccion = 1;
        boss.caminar = true;
        boss.cuantos_saltos = 3;
        boss.color_1 = new Color(0, 1, 0);
        boss.color_2 = new Color(1, 1, 0);
        boss.color_3 = new Color(1, 0.5f, 0);
        boss.pos = boss.transform;
        boss.radio = 0.6f;
        boss.what_is_ground = 1 << capa_suelo;
        boss.sombra = new GameObject("sombra").transform;
        boss.pos_sky = new GameObject("cielo").transform;
        boss.pos_sky.position = new Vector3(0, 10, 0);
        boss.pos_player = player.transform;
        boss.vida_ui = Crear<Slider>("vida_boss");
        boss.vida_ui.gameObject.SetActive(false);
        boss.sonido_salto = Crear<AudioSource>("sonido_salto");
        boss.sonido_caida = Crear<AudioSource>("sonido_caida");
        boss.sonido_muerte = Crear<AudioSource>("sonido_muerte");
        boss.sonido_festejo = Crear<AudioSource>("sonido_festejo");
        boss.sonido_festejo.enabled = false;

        boss.reloj = Crear<reloj_script>("reloj");
        // The clock and the boss share these two Text components, so both see the time the clock
        // writes.
        boss.reloj.t_seg = boss.t_seg = Crear<Text>("t_seg");
        boss.reloj.t_min = boss.t_min = Crear<Text>("t_min");
        boss.ui_win = new GameObject("ui_win");
        boss.ui_win.SetActive(false);
        boss.seg_win = Crear<Text>("seg_win");
        boss.min_win = Crear<Text>("min_win");

        // The arena entry, with three item spawners.
        var entrada = Crear<activar_boss>("entrada", 0.5f);
        entrada.box = entrada.gameObject.AddComponent<BoxCollider2D>();
        entrada.box.isTrigger = true;
        entrada.boss = boss;
        entrada.vida_boss = boss.vida_ui.gameObject;
        string[] items = { "alcohol", "item", "bomba" };
        entrada.items = new aparecer_items[3];
        for (int i = 0; i < 3; i++)
        {
            // Inactive templates. Clones made from them come out active and named with (Clone),
            // which the loop below logs when it first sees them.
            var item = new GameObject(items[i]) { tag = items[i] };
            item.SetActive(false);
            // Spawners at x = -5, 0 and 5, all at y = 6.
            entrada.items[i] = Crear<aparecer_items>("spawner " + i, -5 + 5 * i, 6);
            entrada.items[i].items = new[] { item };
        }

        var caminar = new Walking();
        var salto = new Jump();
        StateMachineBehaviour estado = null;
        // A GameObject made during an Update, such as a spawned item, gets Start in the next
        // frame, before its first Update.
        var vistos = new HashSet<GameObject>();
        // -1 differs from the boss's starting values, so the first frame always prints a line.
        float vida = -1;
        int ataque = -1;
        Time.deltaTime = 0.02f;
        for (int frame = 0; frame < 850; frame++)
        {
            float t = frame * Time.deltaTime;
            // Snapshot of active objects taken before any Update, so objects made this frame wait
            // for the next one.
            var objetos = GameObject.FindObjectsOfType<GameObject>();
            foreach (var g in objetos)
            {
                if (vistos.Add(g))
                {
                    g.SendMessage("Start");
                    if (g.name.EndsWith("(Clone)")) Console.WriteLine($"{t,6:0.00} s  aparece {g.name} en x = {g.transform.position.x}");
                }
            }
            foreach (var g in objetos)
            {
                if (g) g.SendMessage("Update");
            }

            // The player walks out of the entry trigger, and the foam stays on the boss in the fight.
            if (player.transform.position.x < 2)
            {
                // At 2 units/s, which is 0.04 per frame, the player passes x = 2 after about 50
                // frames, and the exit message is sent that one time only.
                player.transform.position = new Vector3(player.transform.position.x + 2 * Time.deltaTime, 0.5f, 0);
                if (player.transform.position.x >= 2) entrada.gameObject.SendMessage("OnTriggerExit2D", player);
            }
            if (!boss) continue;
            // Sent every frame while the fight runs, standing for foam held on the boss.
            if (boss.iniciar) boss_go.SendMessage("OnTriggerStay2D", espuma);
            if (boss.vida_enemigo != vida || boss.num_ataque != ataque)
            {
                vida = boss.vida_enemigo;
                ataque = boss.num_ataque;
                Console.WriteLine($"{t,6:0.00} s  vida del boss {vida}, ataque {ataque}");
            }

            // The boss's animator: its parameters choose the state, and the death animation's events.
            StateMachineBehaviour nuevo = anim.GetBool("salto") ? salto : anim.GetBool("caminar") ? caminar : null;
            // Jump wins when both bools are set, and with neither no state plays. The old state's
            // exit runs before the new one's enter, once per change, and salto_up stands for the
            // jump animation's event.
            if (nuevo != estado)
            {
                estado?.OnStateExit(anim, default, 0);
                estado = nuevo;
                estado?.OnStateEnter(anim, default, 0);
                if (estado == salto) boss_go.SendMessage("salto_up");
            }
            estado?.OnStateUpdate(anim, default, 0);
            // The death messages destroy the boss, so from the next frame the check above skips
            // the rest.
            if (anim.GetBool("muerte"))
            {
                boss_go.SendMessage("sond_muerte");
                boss_go.SendMessage("muerte");
                continue;
            }

            // Gravity and velocity, stopping on the ground.
            if (rg.simulated)
            {
                // With gravityScale 1 the fall speed grows by 0.1962 per frame. Landing resets
                // both components of the velocity, so sideways motion stops too.
                rg.velocity += new Vector2(0, -9.81f * rg.gravityScale * Time.deltaTime);
                // The Vector3 converts to Vector2 before the sum, so z is dropped.
                Vector2 p = boss.transform.position + rg.velocity * Time.deltaTime;
                if (p.y <= 0.5f)
                {
                    p.y = 0.5f;
                    rg.velocity = new Vector2(0, 0);
                }
                boss.transform.position = p;
            }
        }
        Console.WriteLine(boss.ui_win.activeSelf ? "Panel de victoria: visible" : "Panel de victoria: oculto");
        Console.WriteLine($"Tiempo ganador: {boss.min_win.text} min {boss.seg_win.text} s");
    }
}
