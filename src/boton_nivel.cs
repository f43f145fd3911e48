using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Level select button. It plays an unlock sequence when activar is set, and when desbloqueado is
/// set it clears the lock and particles and makes the button usable. Clicking stores the level name
/// in contador_videos before the story scene is loaded.
/// </summary>
public class boton_nivel : MonoBehaviour
{
    public string name_level;
    GameObject buscar;
    public contador_videos guarda_nombre;
    public logo_script logo;

    public bool activar;
    public bool desbloqueado;
    public Button nivel;
    public GameObject bloqueo;
    public GameObject particulas;

    public Animator anim;
    void Start()
    {
    }
    void Update()
    {
        if (activar)
        {
            // The lock overlay's button is enabled, the particles move onto this button and the
            // unlock animation starts.
            bloqueo.GetComponent<Button>().enabled = true;
            particulas.transform.position = nivel.transform.position;
            anim.enabled = true;
        }
        // Checked after activar and clears it, so an unlocked level never plays the unlock
        // sequence again.
        if (desbloqueado)
        {
            activar = false;
            bloqueo.SetActive(false);
            particulas.SetActive(false);
            nivel.interactable = true;
        }
        // The contador_videos reference is found by name on first use, since that object persists
        // across scenes.
        if (guarda_nombre == null)
        {
            buscar = GameObject.Find("Cinematicas");
            guarda_nombre = buscar.GetComponent<contador_videos>(); 
        }
    }
    void activar_particulas()
    {
        particulas.SetActive(true);
    }
    void activar_imagen()
    {
        nivel.interactable = true;
    }
    void activar_boton()
    {
        bloqueo.SetActive(false);
    }
    /// <summary>
    /// contador_videos compares this name with the scene later loaded to set its paso flag.
    /// </summary>
    public void pasar_nombre()
    {
        guarda_nombre.nombre_cargar = name_level;
        logo.designar_escena("Anim Historia");
    }
    public void des_anim()
    {
        bloqueo.SetActive(false);
        anim.enabled = false;
    }
}
