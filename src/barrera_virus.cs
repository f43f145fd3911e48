using UnityEngine;

/// <summary>
/// A barrier that chases the player and, on contact, sets the player's lives to zero. Once the win
/// flag is set, it moves away from the player instead.
/// </summary>
public class barrera_virus : MonoBehaviour
{
    public Transform player;
    public Transform final;
    public float speed;
    public bool start_move;

    public contador_items vida;
    public win_game win;

    public AudioSource sonido;

    float time;
    void Start()
    {
    }

    void Update()
    {
        time += Time.deltaTime;
        // Whatever speed was set before, it becomes 0.5 after the first 2 seconds.
        if (time > 2f)
        {
            speed = .5f;
        }

        if (start_move)
        {
            transform.position = Vector2.Lerp(transform.position, player.position, speed * Time.deltaTime);
        }

        if (win.activar)
        {
            start_move = false;
            // A negative unclamped Lerp factor pushes the barrier away from the player once the
            // level is won.
            speed = -1f;
            transform.position = Vector2.LerpUnclamped(transform.position, player.position, speed * Time.deltaTime);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Zero lives makes contador_items go back to "Niveles", if that counter has hearts
            // assigned.
            vida.num_vida = 0;
            sonido.Play();  
        }
    }
}
