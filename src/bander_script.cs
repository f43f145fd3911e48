using UnityEngine;

/// <summary>
/// When the player first touches this object, it plays a sound and shows particles for tiempo
/// seconds, then turns both off for good.
/// </summary>
public class bander_script : MonoBehaviour
{
    public bool activar;
    bool una_vez = true;
    public GameObject particulas;
    public float tiempo;
    float time;
    public AudioSource sonido;
    void Update()
    {
        // una_vez makes the effect run only once; after it ends, more touches do nothing.
        if (activar && una_vez)
        {
           sonido.enabled = true; 
           particulas.SetActive(true);
           time += Time.deltaTime;
           if (time > tiempo)
           {
              particulas.SetActive(false);
              una_vez = false;
              sonido.enabled = false;
           }
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            activar = true;
        }   
    }
}
