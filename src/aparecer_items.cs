using UnityEngine;

/// <summary>
/// Once turned on, every 15 seconds it spawns one prefab picked at random from items at this
/// object's position.
/// </summary>
public class aparecer_items : MonoBehaviour
{
    public GameObject[] items;
    public barra_poder barra;
    public float time;
    public int num;
    public bool aparecer;

    public bool actividado;
    void Start()
    {
    }
    void Update()
    {
        if (actividado)
        {
            time += Time.deltaTime;
            if (time > 15f)
            {
                aparecer = true;
                // The integer Random.Range leaves out the max, so any index from 0 to Length-1 can
                // be picked.
                num = Random.Range(0, items.Length);
                time = 0; 
            }
            if (aparecer)
            {
               Instantiate(items[num], transform.position, transform.rotation);
               aparecer = false;
            } 
        }
    }
}
