using UnityEngine;

public class bomba_parabolica : MonoBehaviour
{
    public Rigidbody2D rg;
    public Animator polvo;
    bool mover;
    float time;
    public int direccion;
    void Start()
    {
        mover = true;
        time = 0;
    }

    void Update()
    {
        // For about 0.1 s the bomb is pushed at 60 impulses a second, scaled by the frame time so
        // the throw doesn't grow with the frame rate; Perpendicular of (2, d) is (-d, 2): an arc.
        if (mover)
        {
           rg.AddForce(Vector2.Perpendicular(new Vector2(2,direccion)) * 60f * Time.deltaTime,ForceMode2D.Impulse);
           time += Time.deltaTime;
           if (time > .1f)
           {
               mover = false;
           }
        } 
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any untagged object also sets off the dust animation.
        if (collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("Untagged") || collision.gameObject.CompareTag("pared_derecha") || collision.gameObject.CompareTag("pared_izquierda"))
        {
            polvo.enabled = true;
        }
        // Only the "muerte" tag removes the bomb.
        if (collision.gameObject.CompareTag("muerte"))
        {
            Destroy(this.gameObject);
        }
    }
}
