// Stand-in for the Unity engine's UI: only the values the game's scripts set and read.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Slider : Behaviour { public float value; }
    public class Button : Behaviour { public bool interactable = true; }
    public class Image : Behaviour { public Color color = new Color(1, 1, 1); }
}
