using UnityEngine;

/// <summary>
/// Shows or hides the credits menu each frame from a flag toggled by a button, and quits the
/// application on request.
/// </summary>
public class abrir_creditos : MonoBehaviour
{
    public GameObject menu;
    public bool activar;
    void Update()
    {
        menu.SetActive(activar);
    }

    public void activar_creditos()
    {
        activar = !activar;
    }
    public void cerrar_aplicacion()
    {
        Application.Quit();
    }
}
