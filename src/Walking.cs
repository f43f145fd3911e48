using UnityEngine;

/// <summary>
/// Animator state behaviour for the walking state. While grounded it fires a hop impulse every
/// speed_walk seconds and counts each hop in the controller's contador_salto.
/// </summary>
public class Walking : StateMachineBehaviour
{
    Boss_controller controlador;
    float time_salto;
    bool caminar;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        controlador = animator.gameObject.GetComponent<Boss_controller>();
        // Walking gravity; Jump's exit raises it for the fall.
        controlador.rg.gravityScale = 5; 
    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    { 
        // The hop timer only advances on the ground; the interval is 2, 0.5 or 0.1 s by phase.
        if (controlador.is_ground)
        {
            time_salto += Time.deltaTime;
            if (time_salto > controlador.speed_walk)
            {
                controlador.contador_salto++;
                caminar = true;
                time_salto = 0;
            }
        }

        if (caminar == true)
        {
            // Perpendicular of (10, d) is (-d, 10), so the impulse is (-4d, 40): mostly upward,
            // with the sideways part set by direccion.
            controlador.rg.AddForce(Vector2.Perpendicular(new Vector2(10,controlador.direccion)) * 4f,ForceMode2D.Impulse); 
            caminar = false;
        }
        
    }
}
