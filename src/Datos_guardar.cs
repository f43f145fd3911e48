/*
 * Keeps the player's typed name and level-unlock counters in one object that survives scene loads.
 * Requests go through flags handled in the next Update: guardar_ copies the text field into
 * nombre, and cargar writes nombre back to the field. In "Inicio" it also takes the singleton
 * role.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Datos_guardar : MonoBehaviour
{
    /// <summary>
    /// Shared instance that boton and contador_videos code reach, the latter through the
    /// "No_destruir" object.
    /// </summary>
    public static Datos_guardar manager;
    public bool guardar_;
    public string nombre;
    public Text escrito;
    public int niveles_desbloqueados;
    public int nuevo_nivel;
    public bool cargar;
    void Update()
    {
        // Save request: stores the current text field content as the name.
        if (guardar_)
        {
           nombre = escrito.text;
           guardar_= false; 
        }
        // Load request: puts the stored name back into the text field.
        if (cargar)
        {
            escrito.text = nombre;
            cargar = false;
        }
        // The singleton is only claimed in "Inicio". When it comes back there, the newest copy
        // takes over the old one's saved data and replaces it.
        if (SceneManager.GetActiveScene().name == "Inicio")
        {
            if (manager == null)
            {
              manager = this;
              DontDestroyOnLoad(gameObject);
            
            }
            else if (manager != this)
            {
               nombre = manager.nombre;
               niveles_desbloqueados = manager.niveles_desbloqueados;
               nuevo_nivel = manager.nuevo_nivel;
               Destroy(manager.gameObject);
               DontDestroyOnLoad(gameObject);
               Debug.Log("nuevo"); 
            }
        } 
    }

    void Awake()
    {
        
    }
    /// <summary>
    /// Does not save directly; it only sets the flag that Update handles.
    /// </summary>
    public void guardar_datos()
    {
        if ( escrito.text != null)
        {
            guardar_ = true;
        }
    }
}
