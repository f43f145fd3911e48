/*
 * Animator state behaviour for the boss's jump, driven by the Boss_controller on the same object.
 * While salto_rastreo is set, it turns physics off and glides the boss toward a sky point that
 * follows the player's x. After time_salto seconds of tracking it ends the jump. On exit it turns
 * physics back on with the phase's fall gravity.
 */
using UnityEngine;

public class Jump : StateMachineBehaviour
{
    Boss_controller controlador;
    float time;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        controlador = animator.gameObject.GetComponent<Boss_controller>();
        time = 0;

    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Physics is off so gravity doesn't fight the Lerp; pos_sky keeps its own height and only
        // copies the player's x.
        if (controlador.salto_rastreo)
        {
            controlador.rg.simulated = false;
            controlador.pos_ataque = controlador.pos_player.position;
            controlador.pos_sky.position = new Vector2(controlador.pos_ataque.x,controlador.pos_sky.position.y);
            controlador.transform.position = Vector2.Lerp(controlador.transform.position, controlador.pos_sky.position, controlador.velocidad_rastreo * Time.deltaTime);
            // Time counts only during tracking, so the jump can't end before tracking has started.
            time += Time.deltaTime;
        }
        // The time depends on the phase: 3, 1.5 or 1 s. Clearing both the field and the parameter
        // lets Update's check see salto as false.
        if (time > controlador.time_salto)
        {
            controlador.salto = false;
            animator.SetBool("salto", false);
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The boss drops with gravity 10, 20 or 21 by phase, compared with 5 while walking.
        controlador.rg.gravityScale = controlador.gravedad_caida;
        controlador.rg.simulated = true;
        controlador.salto_rastreo = false;
    }
}
