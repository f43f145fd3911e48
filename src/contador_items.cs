using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One counter per pickup type, set up by its fields. It counts objects tagged name_tag on a UI
/// text and can spawn bombs with a number key. With hearts it tracks lives, and at zero it loads
/// "Niveles". With arma set, a pickup refills the power bar. Trigger contacts only set flags, which
/// Update applies one frame later.
/// </summary>
public class contador_items : MonoBehaviour
{
    public Text num_ui;
    public string name_tag;
    public GameObject[] corazones;
    bool cont_vida;
    public bool restar_vida;
    public logo_script cortina; 
    public int num;
    bool contar;
    [Header("Bombas")]
    public GameObject bombas;
    public int num_bomba;
    public Transform trans_bomba;
    bool restar_num;
    [Header("contar monedotas")]
    public bool monedotas;
    bool contar_monedota;
    public int contador_monedotas; 

    [Header("arma alcohol")]
    public bool arma;
    public barra_poder barra_power;
    public float num_vida = 3;
    void Update()
    {
        if (contar)
        {
            num += 1;
            num_ui.text = num.ToString();
            contar = false;
            // With arma, each pickup refills the bar to 10 and the count is shown as 1 instead of
            // going up.
            if (arma && barra_power != null)
            {
               barra_power.numero = 10; 
               num = 1;
               num_ui.text = num.ToString();

            }
        }
        if (restar_num)
        {
            num -= 1;
            num_ui.text = num.ToString();
            restar_num = false;
        }
        // Unity serializes unassigned hearts as an empty array, so counters without them skip lives.
        if (corazones != null && corazones.Length > 0)
        {
            // The clamp runs before the item increment, so 3 lives plus an item is 4 for one
            // frame, which matches no case, and is then back to 3.
            if (num_vida > 3)
            {
                num_vida = 3;
            }
            if (cont_vida)
            {
                num_vida += 1;
                cont_vida = false;
            }
            if (restar_vida)
            {
                num_vida -= 1;
                restar_vida = false;
            }
            // Only exact whole values match, which holds because lives change by 1. Negative
            // values match nothing, and at 0 the scene change is requested again every frame.
            switch (num_vida)
            {
                case 3:
                corazones[0].SetActive(true);
                corazones[1].SetActive(true);
                break;
                case 2:
                corazones[0].SetActive(true);
                corazones[1].SetActive(false);
                break;
                case 1:
                corazones[0].SetActive(false);
                corazones[1].SetActive(false);
                break;
                case 0:
                cortina.designar_escena("Niveles");
                cortina.activar();
                break;
            }
        }
        if (bombas != null)
        {
            // The key is the digit in num_bomba, and a bomb is thrown only while the count is
            // above zero.
            if (Input.GetKeyDown(num_bomba.ToString()) && num > 0)
            {
                Instantiate(bombas,trans_bomba.position, trans_bomba.rotation);
                restar_num = true;
            }
        }
        if (monedotas && contar_monedota)
        {
            contador_monedotas += 1;
            contar_monedota = false;
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag(name_tag))
        {
            contar = true;
        }
        if(collision.gameObject.CompareTag("item"))
        {
            cont_vida = true;
        }
        if (collision.gameObject.CompareTag("monedota") && monedotas)
        {
            contar_monedota = true;
        }
    }
    
}
