/*
 * Checks the menu scripts across scene changes made through SceneManager, whose loads here destroy
 * every object not kept. Each test builds its objects, advances them frame by frame and follows
 * one path. The paths are a level button unlocking, a single cinematics object surviving, saved
 * data and the name crossing scenes, and the credits, quit and button sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menus: level buttons, the scene tracker, the saved player name, credits and button sound.
/// </summary>
public class MenuTests : Escena
{
    [Fact]
    public void El_boton_de_nivel_se_desbloquea_y_recupera_las_cinematicas()
    {
        var boton = Crear<boton_nivel>();
        boton.guarda_nombre = Crear<contador_videos>();
        var candado = Crear<Button>("candado");
        candado.enabled = false;
        boton.bloqueo = candado.gameObject;
        boton.particulas = new GameObject("particulas");
        boton.nivel = Crear<Button>();
        boton.nivel.interactable = false;
        boton.nivel.transform.position = new Vector3(2, 3, 0);
        boton.anim = boton.gameObject.AddComponent<Animator>();
        boton.anim.enabled = false;
        boton.activar = true;
        // While activar is set, the lock shows, the button animates and the particles move onto
        // the button at (2, 3).
        Frames(boton, 1);
        Assert.True(candado.enabled);
        Assert.True(boton.anim.enabled);
        Assert.Equal(new Vector3(2, 3, 0), boton.particulas.transform.position);

        // Once unlocked, the lock and particles hide, the button becomes usable and activar is
        // reset.
        boton.desbloqueado = true;
        Frames(boton, 1);
        Assert.False(boton.activar);
        Assert.False(candado.gameObject.activeSelf);
        Assert.False(boton.particulas.activeSelf);
        Assert.True(boton.nivel.interactable);

        // With its object gone, the button picks up the new contador_videos on the next frame.
        Object.Destroy(boton.guarda_nombre.gameObject);
        var cinematicas = Crear<contador_videos>("Cinematicas");
        Frames(boton, 1);
        Assert.Same(cinematicas, boton.guarda_nombre);
    }

    [Fact]
    public void Solo_una_copia_de_las_cinematicas_sobrevive_a_las_escenas()
    {
        var primera = Crear<contador_videos>();
        var segunda = Crear<contador_videos>();
        // The second copy destroys itself at once, before any frame, and the first survives a
        // scene load as GamCont.
        Assert.False(segunda);
        SceneManager.LoadScene("Otra");
        Assert.True(primera);
        Assert.Same(primera, contador_videos.GamCont);
    }

    [Fact]
    public void Las_cinematicas_siguen_la_escena_y_el_desbloqueo_pendiente()
    {
        var datos = Crear<Datos_guardar>("No_destruir");
        Object.DontDestroyOnLoad(datos.gameObject);
        datos.niveles_desbloqueados = 1;
        datos.nuevo_nivel = 2;
        var videos = Crear<contador_videos>();
        videos.nombre_cargar = "Nivel 2";
        SceneManager.LoadScene("Inicio");
        Frames(videos, 1);
        SceneManager.LoadScene("Niveles");
        Frames(videos, 1);
        // After Inicio and then Niveles, the previous scene is Inicio and the kept data is found.
        Assert.Equal("Inicio", videos.nombre_ant_escene);
        Assert.Same(datos, videos.data);

        SceneManager.LoadScene("Nivel 2");
        Frames(videos, 1);
        // Entering Nivel 2 with only one level unlocked sets paso, and raising the count to 2
        // clears it within two frames.
        Assert.True(videos.paso);
        datos.niveles_desbloqueados = 2;
        Frames(videos, 2);
        Assert.False(videos.paso);
    }

    [Fact]
    public void El_nombre_se_guarda_se_carga_y_la_copia_nueva_reemplaza_a_la_vieja()
    {
        SceneManager.LoadScene("Inicio");
        var vieja = Crear<Datos_guardar>();
        vieja.escrito = vieja.gameObject.AddComponent<Text>();
        vieja.escrito.text = "Ana";
        vieja.niveles_desbloqueados = 3;
        // Saving keeps Ana; a frame copies it to nombre, and cargar writes it back to the text.
        vieja.guardar_datos();
        Frames(vieja, 1);
        Assert.Equal("Ana", vieja.nombre);
        vieja.escrito.text = "";
        vieja.cargar = true;
        Frames(vieja, 1);
        Assert.Equal("Ana", vieja.escrito.text);

        SceneManager.LoadScene("Niveles");
        // The first copy survives a scene load. Back in Inicio, a new copy replaces it within two
        // frames and takes over its unlocked levels and name.
        Assert.True(vieja);
        SceneManager.LoadScene("Inicio");
        var nueva = Crear<Datos_guardar>();
        nueva.escrito = nueva.gameObject.AddComponent<Text>();
        Frames(nueva, 2);
        Assert.False(vieja);
        Assert.Same(nueva, Datos_guardar.manager);
        Assert.Equal(3, nueva.niveles_desbloqueados);
        nueva.cargar = true;
        Frames(nueva, 1);
        Assert.Equal("Ana", nueva.escrito.text);
    }

    [Fact]
    public void Los_creditos_se_abren_y_cierran_y_la_app_sale()
    {
        var creditos = Crear<abrir_creditos>();
        creditos.menu = new GameObject("menu");
        creditos.activar_creditos();
        Frames(creditos, 1);
        Assert.True(creditos.menu.activeSelf);
        creditos.activar_creditos();
        Frames(creditos, 1);
        Assert.False(creditos.menu.activeSelf);

        bool salio = false;
        System.Action salir = () => salio = true;
        Application.quitting += salir;
        creditos.cerrar_aplicacion();
        // The handler is removed because the event is static and would outlive this test.
        Application.quitting -= salir;
        Assert.True(salio);
    }

    [Fact]
    public void El_boton_suena()
    {
        var boton = Crear<button_sound>();
        boton.sonido = Crear<AudioSource>();
        boton.reproducir();
        Assert.True(boton.sonido.isPlaying);
    }
}
