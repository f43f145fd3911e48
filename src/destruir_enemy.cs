using UnityEngine;

/// <summary>
/// Destroys the given enemy object when called and, for real enemies, tells the UI script to count
/// the kill.
/// </summary>
public class destruir_enemy : MonoBehaviour
{
    public GameObject enemigo;
    public UI_script contador_muertes;
    public bool is_enemy;
    public void destruir()
    {
        if (is_enemy)
        {
            contador_muertes.contar_enemigo = true;
        }
        Destroy(enemigo);
    }
}
