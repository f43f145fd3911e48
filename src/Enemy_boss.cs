/*
 * Moves a boss transform in two stages while setting animator flags. It first hovers above the
 * player, then drops lower to attack after enough fire-foam hits. Hits are counted on this
 * object's trigger.
 */
using UnityEngine;

public class Enemy_boss : MonoBehaviour
{
    public bool perseguir;
    public bool ataque;
    public Transform boss;
    public Transform player;
    public Vector2 pos;
    public float speed;
    public Animator anim;
    public int numeroDeAtaque;
    public int contador_daño;
    public float radio_detector;
    public LayerMask Player_layer;
    float time_ataque;
    void Start()
    {
        
    }

    void Update()
    {
        // The boss moves toward the player's x at a height 10 units above this object's own y,
        // covering 0.5 × deltaTime of the gap each frame.
        if (perseguir)
        {
            pos = player.position;
            anim.SetBool("atack_1", true);
            anim.SetBool("salto", true);
            boss.transform.position = Vector2.Lerp(boss.transform.position,new Vector2(pos.x,transform.position.y + 10f), .5f * Time.deltaTime);
        }
        // Attack mode also clears perseguir, so from here on only the lower approach, 3 units up,
        // runs, at the rate speed.
        if (ataque)
        {
            time_ataque += Time.deltaTime;
            perseguir = false;
            pos = player.position;
            anim.SetBool("atack_1", false);
            anim.SetBool("atack_2", true);
            boss.transform.position = Vector2.Lerp(boss.transform.position,new Vector2(pos.x,transform.position.y + 3f), speed * Time.deltaTime);
        }
        // The 11th hit switches to attack. The flag stays set, so this branch fires only once, and
        // salto ends the frame as true.
        if (contador_daño > 10 && ataque == false)
        {
            anim.SetBool("salto", false); 
            ataque = true;
            anim.SetBool("salto", true);
        }


    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("espuma_fuego"))
        {
            contador_daño += 1;
        }
    }
}
