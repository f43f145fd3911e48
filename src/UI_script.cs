using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kill counter: destruir_enemy raises contar_enemigo and the count is added here.
/// </summary>
public class UI_script : MonoBehaviour
{
    public Text num_ui;
    public int num;
    public bool contar_enemigo;
    void Update()
    {
        if (contar_enemigo)
        {
            num += 1;
            num_ui.text = num.ToString();
            contar_enemigo = false;
        }
    }
}
