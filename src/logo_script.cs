using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene curtain: keeps the scene to go to and loads it when activated.
/// </summary>
public class logo_script : MonoBehaviour
{
    public string escena;
    public void designar_escena(string nombre)
    {
        escena = nombre;
    }
    public void activar()
    {
        SceneManager.LoadScene(escena);
    }
}
