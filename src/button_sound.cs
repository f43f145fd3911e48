using UnityEngine;

/// <summary>
/// Plays the assigned sound when called, for example from a button.
/// </summary>
public class button_sound : MonoBehaviour
{
    public AudioSource sonido;
    void Update()
    {  
    }
    public void reproducir()
    {
        sonido.Play();
    }
}
