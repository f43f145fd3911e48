using UnityEngine;

/// <summary>
/// Level goal: activar turns true when the player reaches it.
/// </summary>
public class win_game : MonoBehaviour
{
    public bool activar;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            activar = true;
        }
    }
}
