using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// A single object that persists across scenes. It tracks the current and previous scene names and
/// copies the unlock counters from Datos_guardar once "Niveles" is reached. From these it sets
/// paso: true when the chosen level loads while a new level is pending. contador becomes 1 after
/// the first scene change and 2 once nuevo_nivel reaches 6.
/// </summary>
public class contador_videos : MonoBehaviour
{
    public static contador_videos GamCont;
    public int contador;
    public string nombre_ant_escene;
    public string nombre_actual;
    public string nombre_cargar;
    public GameObject buscar;
    public Datos_guardar data;
    public int num_ant;
    public int num_new;
    public bool paso;
    void Awake()
    {
        // The first instance is kept; any later copy destroys itself, so the stored state survives
        // scene loads.
        if (GamCont == null)
        {
            GamCont = this;
            DontDestroyOnLoad(gameObject);
            
        }
        else if (GamCont != this)
        {
            Destroy(gameObject);
        }
        
    }
    void Update()
    {
        // Runs once per scene change: the old name moves to nombre_ant_escene, and contador goes
        // from 0 to 1 only the first time.
        if (nombre_actual != SceneManager.GetActiveScene().name)
        {
            nombre_ant_escene = nombre_actual;
            nombre_actual = SceneManager.GetActiveScene().name;
            if (contador == 0)
            {
                contador = 1;
            }
        }
        // Looks up the save object once, when "Niveles" is first active, through its object name.
        if (SceneManager.GetActiveScene().name == "Niveles" && data == null)
        {
            buscar = GameObject.Find("No_destruir");
            data = buscar.GetComponent<Datos_guardar>();
            num_new = data.nuevo_nivel;
            num_ant = data.niveles_desbloqueados;
        }
        // paso is true only when the level set by boton_nivel is active and a new unlock differs
        // from the stored count.
        if (nombre_actual == nombre_cargar && num_ant != num_new)
        {
            paso = true;
        }
        if (nombre_actual == nombre_cargar && num_ant == num_new)
        {
            paso = false;
        }
        if (nombre_actual == "Anim Historia" && num_ant != num_new)
        {
            paso = false;
        }
        if (num_new ==  6)
        {
            contador = 2;
        }
        // After the lookup, the counters follow the save object every frame.
        if (data != null)
        {
            num_new = data.nuevo_nivel;
            num_ant = data.niveles_desbloqueados;
        }
    }
}
