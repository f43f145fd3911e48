using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A power bar that follows the player and drains while Jump is held. It fades in while in use and
/// fades out after release. When empty it turns red and resets the linked alcohol counter.
/// </summary>
public class barra_poder : MonoBehaviour
{
    public Transform pos_player;
    public Slider slider;
    public Image spriteUno;
    public Color color_one;
    public Color desvanecer;
    public Image spriteTwo;
    public Color color_two; 
    [Range(0, 10)]
    public float numero;
    public bool desaparecer;
    public bool aparecer;
    float time;

    [Header("alcoho UI")]
    public contador_items alcohol_ui; 

    void Start()
    {
        desaparecer = true;
    }

    void Update()
    {
        // Follows the player closely: each frame 20 × deltaTime of the gap is closed.
        transform.position = Vector2.Lerp(transform.position, pos_player.position, 20 * Time.deltaTime);
        slider.value = numero; 

        if (Input.GetButton("Jump"))
        {
            desaparecer = false;
            aparecer = true;
            // The drain happens per frame, not per second: from 10, a full bar, it is empty after
            // 20 frames.
            numero -= .5f;
        }
        if (Input.GetButtonUp("Jump"))
        {
            desaparecer = true;
        }
        if(desaparecer)
        {
            aparecer = false;
            desvanecer_barra();
            // The fade ends below 5% alpha, where both images are hidden.
            if (spriteUno.color.a <= .05f)
            {
                spriteUno.enabled = false;
                spriteTwo.enabled = false;
                desaparecer = false;
            }
        }

        if (aparecer)
        {
          spriteUno.enabled = true;
          spriteTwo.enabled = true;
          if (numero > 0)
          {
             aparecer_barra(); 
          }
          if (numero <= 0)
          {
             spriteTwo.color = Color.Lerp(spriteTwo.color, Color.red,20*Time.deltaTime);
          }
          // Exact zero is reached because the bar drains in 0.5 steps from a 0.5-multiple value
          // such as 10.
          if (numero == 0)
          {
               alcohol_ui.num = 0;
               alcohol_ui.num_ui.text = "0";
               
          }
        } 
        // Key "1" empties the bar at once.
        if (Input.GetKeyDown("1"))
        {
            numero = 0;
        }
    }

    void desvanecer_barra()
    {
      spriteUno.color = Color.Lerp(spriteUno.color, desvanecer,2 * Time.deltaTime);
      spriteTwo.color = Color.Lerp(spriteTwo.color,desvanecer,2 * Time.deltaTime);
    }
    void aparecer_barra()
    {
       spriteUno.color = Color.Lerp(spriteUno.color,color_one,20 * Time.deltaTime);
       spriteTwo.color = Color.Lerp(spriteTwo.color,color_two,20 * Time.deltaTime); 
    }
}
