using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Starts the boss fight once the player leaves this trigger. It switches on three item spawners
/// and the boss health bar and makes the entry collider solid. After 10 seconds it sets the boss's
/// iniciar.
/// </summary>
public class activar_boss : MonoBehaviour
{
    public Boss_controller boss;
    public BoxCollider2D box;
    public aparecer_items[] items;
    public GameObject vida_boss;
    public bool activar;
    public float time;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (activar)
        {
            // Only the first three spawners are used, so items needs at least three entries.
            items[0].actividado = true;
            items[1].actividado = true;
            items[2].actividado = true;
            vida_boss.SetActive(true);
            // The former trigger becomes a solid wall, closing the player in.
            box.isTrigger = false;
            time += Time.deltaTime;
            // The setup above repeats every frame until the 10 s delay ends.
            if (time > 10)
            {
                boss.iniciar = true; 
                time = 0;
                activar = false;
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            activar = true;
        }
    }
}
