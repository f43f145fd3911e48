using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level clock: counts the level's time and shows it in whole seconds and minutes.
/// </summary>
public class reloj_script : MonoBehaviour
{
    public Text t_seg;
    public Text t_min;
    public bool gano_time;
    float time;
    void Update()
    {
        // Once the level is won the clock stops, so the winning time stays fixed.
        if (gano_time == false)
        {
            time += Time.deltaTime;
            t_seg.text = ((int)time % 60).ToString();
            t_min.text = ((int)time / 60).ToString();
        }
    }
}
