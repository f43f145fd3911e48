/*
 * Resets the static engine state before each test and offers helpers that build objects and run
 * frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: clears the engine's state left by the last test and builds objects as a
/// scene would.
/// </summary>
public abstract class Escena
{
    protected Escena()
    {
        // The scene load destroys every object not kept across scenes, and the next line also
        // destroys active kept ones, so no object survives from the last test.
        SceneManager.LoadScene("Prueba");
        foreach (var g in Object.FindObjectsOfType<GameObject>()) Object.Destroy(g);
        Input.buttons.Clear();
        Input.buttonsUp.Clear();
        Input.keysDown.Clear();
        // Default frame of 0.1 s; tests that need another step set their own.
        Time.deltaTime = 0.1f;
    }

    /// <summary>
    /// Without a name, the object takes the type's name.
    /// </summary>
    protected static T Crear<T>(string nombre = null, string tag = "Untagged") where T : Component, new() =>
        new GameObject(nombre ?? typeof(T).Name) { tag = tag }.AddComponent<T>();

    /// <summary>
    /// Sends only Update, n times, to the scripts on c's object; there is no Start and no other
    /// object is updated.
    /// </summary>
    protected static void Frames(Component c, int n)
    {
        for (int i = 0; i < n; i++) c.gameObject.SendMessage("Update");
    }

    protected static Boss_controller Boss(float vida)
    {
        var g = new GameObject("Boss");
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<Animator>();
        g.AddComponent<SpriteRenderer>();
        var b = g.AddComponent<Boss_controller>();
        b.vida_enemigo = vida;
        b.direccion = 1;
        b.vida_ui = Crear<Slider>();
        b.pos = b.transform;
        b.sombra = new GameObject("sombra").transform;
        b.pos_sky = new GameObject("cielo").transform;
        b.pos_player = new GameObject("player").transform;
        b.sonido_salto = Crear<AudioSource>();
        b.sonido_caida = Crear<AudioSource>();
        b.sonido_muerte = Crear<AudioSource>();
        b.sonido_festejo = Crear<AudioSource>();
        b.reloj = Crear<reloj_script>();
        b.reloj.t_seg = b.t_seg = Crear<Text>();
        b.reloj.t_min = b.t_min = Crear<Text>();
        b.seg_win = Crear<Text>();
        b.min_win = Crear<Text>();
        b.ui_win = new GameObject("ui_win");
        b.ui_win.SetActive(false);
        // Start runs once, after all fields are set, as a scene would do before the first frame.
        g.SendMessage("Start");
        return b;
    }
}
