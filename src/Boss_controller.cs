/*
 * Runs a boss enemy every frame. Its health chooses one of three phases, and each phase sets the
 * hop interval, jump length, fall gravity, tracking speed and tint. The Walking and Jump animator
 * behaviours read and write its public fields: Walking counts hops into contador_salto, Update
 * turns enough hops into a timed jump request, Jump tracks the player while salto_rastreo is set
 * and clears salto, and Update then lets walking resume. Damage builds up while the boss stays
 * inside "espuma_fuego" triggers, and health below 2 starts the one-time death sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss_controller : MonoBehaviour
{
    public  Rigidbody2D rg;
    public Animator anim;
    /// <summary>
    /// Sign of the sideways push in Walking, where +1 and -1 send the boss in opposite directions;
    /// Flip negates it.
    /// </summary>
    public int direccion;

    private bool girar;

    [Header("Estados del enemigo")]
    public bool iniciar;
    public bool caminar;
    public bool salto;
    public bool salto_rastreo;
    public int num_ataque;

    public bool restar_vida;
    public SpriteRenderer sprite_boss;
    /// <summary>
    /// Time spent in the current damage cycle; each 0.2 s of contact removes 0.5 health.
    /// </summary>
    float time_daño;
    public Color color_sprite;

    public Color color_1; 
    public Color color_2; 
    public Color color_3;
    public bool morir;

    [Header("Variables de AI")]
    public float speed_walk;
    public float time_salto;

    [Range(0,10)]
    public float vida_enemigo;

    public Slider vida_ui;

    public int gravedad_caida;
    public int velocidad_rastreo;

    public float time_cambios;
    bool comenzar_contar;
    bool salto_pedido;

    [Header("detectar ground")]
    public bool is_ground;
    public Transform pos;
    public float radio;
    public LayerMask what_is_ground;
    public Transform sombra;

    [Header("contador de saltos")]
    public int contador_salto;
    public int cuantos_saltos;

    [Header("posicion del cielo")]
    public Transform pos_sky;
    public Transform pos_player;
    public Vector2 pos_ataque;

    [Header("provisional")]
    public GameObject ui_win;
    public reloj_script reloj;

    public float time_muerte;
    float time_matar;

    public Text t_seg;
    public Text t_min;
    public Text seg_win;
    public Text min_win;

    [Header("audios")]
    public AudioSource sonido_salto;
    public AudioSource  sonido_caida;
    public AudioSource sonido_muerte;
    public AudioSource sonido_festejo;

    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        sprite_boss = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // The health slider mirrors vida_enemigo every frame, so changing health anywhere shows up
        // on the bar.
        vida_ui.value = vida_enemigo;

        // Grounded when any collider on what_is_ground overlaps a circle of radius radio around
        // pos.
        is_ground = Physics2D.OverlapCircle(pos.position,radio,what_is_ground);

        // The shadow's width follows the boss's height, for example y = -6 gives x-scale 2 and y =
        // -3 gives 1; only its x position follows, and its height stays fixed.
        sombra.localScale = new Vector3(-transform.position.y / 3,sombra.localScale.y,0f);

        sombra.position = new Vector2(transform.position.x,sombra.position.y);

        // Only one sound source is enabled at a time: the jump sound while airborne, the landing
        // sound while grounded.
        sonido_salto.enabled = !is_ground;
        sonido_caida.enabled = is_ground;

        // A wall hit sets girar, and Flip clears it again, so each wall contact turns the
        // boss exactly once.
        if (girar == true)
        {
           Flip(); 
        }
        // These checks run in order and the last match wins, so health 3.5 first gets phase 1 and
        // then ends on phase 2.
        if (vida_enemigo > 6)
        {
            num_ataque = 0;
        }
        if (vida_enemigo <= 6)
        {
            num_ataque = 1;
        }
        if (vida_enemigo <= 4)
        {
            num_ataque = 2;
        }
        // morir makes this run only once. It copies the clock text to the win screen, stops the
        // clock through gano_time and triggers the death animation.
        if (vida_enemigo < 2 && morir == false)
        {
            seg_win.text = t_seg.text;
            min_win.text = t_min.text;
            reloj.gano_time = true;
            caminar = false;
            anim.SetBool("caminar", false);
            salto = false;
            anim.SetTrigger("muerte");
            morir = true;
        }
        // While dying, every state is cleared each frame so no later step can restart movement.
        if (morir)
        {
            iniciar = false;
            caminar = false;
            salto = false;
            time_muerte = time_matar;
        }

        // Phase table: later phases hop more often, jump for less time, fall harder and track
        // faster.
        switch (num_ataque)
        {
            case 0:
            speed_walk = 2f;
            time_salto = 3f;
            gravedad_caida = 10;
            velocidad_rastreo = 3;
            color_sprite = color_1;
            break;
            case 1:
            speed_walk = 0.5f;
            time_salto = 1.5f;
            gravedad_caida = 20;
            velocidad_rastreo = 4;
            color_sprite = color_2;
            break;
            case 2:
            speed_walk = 0.1f;
            time_salto = 1f;
            gravedad_caida = 21;
            velocidad_rastreo = 5;
            color_sprite = color_3;
            break;
        }
        // Nothing below runs until iniciar is set, which activar_boss does after its delay.
        if (iniciar)
        {
            sprite_boss.color = color_sprite;

            if (caminar)
            {
                anim.SetBool("caminar", true);
                anim.SetInteger("Num_ataque", num_ataque);

                // Once hops exceed the target, walking stops and a new target is drawn; the
                // integer Random.Range leaves out the max, so it is 3 or 4. With a target of 3,
                // the fourth hop ends the walk.
                if (contador_salto > cuantos_saltos)
                {
                    contador_salto = 0;
                    cuantos_saltos = Random.Range(3,5);
                    anim.SetBool("caminar", false);
                    caminar = false;
                    comenzar_contar = true;
                }
            }
            // The animator's salto parameter follows the field each frame, so clearing the field
            // also leaves the jump state.
            anim.SetBool("salto", salto);
            

            if (comenzar_contar)
            {
                time_cambios += Time.deltaTime;
                // After 3 seconds the jump is asked for once; walking resumes once Jump has ended
                // it (salto back to false), the tracking is over and the boss has landed.
                if (time_cambios > 3)
                {
                    if (salto_pedido == false)
                    {
                        salto = true;
                        salto_pedido = true;
                    }
                    if (salto == false && salto_rastreo == false && is_ground == true)
                    {
                        caminar = true;
                        time_cambios = 0; 
                        comenzar_contar = false;
                        salto_pedido = false;
                    }
                }

            }

            // Damage flash: red for the first 0.1 s, the phase tint after that, and at 0.2 s half
            // a point is lost and the cycle restarts, about 2.5 health per second of contact.
            if (restar_vida)
            {
                sprite_boss.color = Color.red;
                time_daño += Time.deltaTime;
                if (time_daño > .1f)
                {
                    sprite_boss.color = color_sprite; 
                    if (time_daño > .2f)
                    {
                        vida_enemigo -= 0.5f;
                        time_daño = 0;
                    }
                }
                // Stops movement right away, one frame before the death block above takes over.
                if (vida_enemigo < 2f)
                {
                    iniciar = false;
                    caminar = false;
                    salto = false;
                }

            }
        }     
    }
    /// <summary>
    /// A wall only sets the request, and Update performs the turn through Flip.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("pared"))
        {
            girar = !girar;

        }
        if (collision.gameObject.CompareTag("Player"))
        {
            // The impulse goes to the boss's own body, lifting it when the player touches it.
            rg.AddForce(Vector2.up * 2, ForceMode2D.Impulse);
        }
    }

     /// <summary>
     /// Mirrors the sprite by negating the x scale and reverses direccion so pushes follow the
     /// facing.
     /// </summary>
     void Flip()
     {
         girar = !girar;
         Vector3 theScale = transform.localScale;
         theScale.x *= -1;
         transform.localScale = theScale;
         direccion *= -1;
     }

    /// <summary>
    /// Starts the tracking phase that Jump runs.
    /// </summary>
    void salto_up()
    {
        salto_rastreo = true;
    }

    /// <summary>
    /// Stays set for as long as any fire-foam trigger overlaps, and the matching exit clears it.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            restar_vida = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            restar_vida = false;
        }
    }

    /// <summary>
    /// Shows the win screen, enables the celebration audio and removes the boss object.
    /// </summary>
    public void muerte()
    {
        morir = true;
        ui_win.SetActive(true);
        sonido_festejo.enabled = true;
        Destroy(this.gameObject);
    }
    void sond_muerte()
    {
        sonido_muerte.Play();
    }
}
