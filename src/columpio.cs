using UnityEngine;

/// <summary>
/// While the player touches this object, it pulls the player toward the right point if uno is set
/// and toward the left point if dos is set.
/// </summary>
public class columpio : MonoBehaviour
{
    public Transform player;
    public bool mover;
    public bool uno;
    public bool dos;
    public Transform der;
    public Transform izq;
    public float speed;
    
    void Update()
    {
        // With both flags set, both pulls run in the same frame and work against each other.
        if (mover && uno)
        {
            player.position = Vector2.Lerp(player.position, der.position, speed * Time.deltaTime);
        }
        if (mover && dos)
        {
            player.position = Vector2.Lerp(player.position, izq.position, speed * Time.deltaTime);
        }
    }
    void  OnCollisionStay2D(Collision2D collision)
    {
        // Contact turns pulling on, and leaving the contact turns it off.
        if (collision.gameObject.CompareTag("Player"))
        {
            mover = true;
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            mover = false;
        }
    }
}
