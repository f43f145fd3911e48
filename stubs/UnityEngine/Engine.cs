// Stand-in for the Unity engine: the components and services the game's scripts call. No physics
// engine, renderer or animation system: the host moves bodies and plays animator states itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float gravityScale = 1;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
    }

    // Keeps its parameters so that the host can read them back and play the matching states.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => bools[name] = true;
        public void SetInteger(string name, int value) => ints[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public int GetInteger(string name) => ints.GetValueOrDefault(name);
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        // A live box collider on a layer in the mask whose box comes within radius of point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(c =>
            {
                if (!c.enabled || (layerMask & 1 << c.gameObject.layer) == 0) return false;
                Vector2 p = c.transform.position;
                float dx = point.x - Math.Clamp(point.x, p.x - c.size.x / 2, p.x + c.size.x / 2);
                float dy = point.y - Math.Clamp(point.y, p.y - c.size.y / 2, p.y + c.size.y / 2);
                return dx * dx + dy * dy <= radius * radius;
            });
    }

    public static class Time
    {
        public static float deltaTime; // set by the host each frame
    }

    public static class Random
    {
        static readonly System.Random rnd = new System.Random();
        public static int Range(int min, int max) => rnd.Next(min, max);
    }

    // A stand-in keyboard: the host fills these sets for one frame and clears them after it.
    public static class Input
    {
        public static readonly HashSet<string> buttons = new HashSet<string>(), buttonsUp = new HashSet<string>(), keysDown = new HashSet<string>();
        public static bool GetButton(string name) => buttons.Contains(name);
        public static bool GetButtonUp(string name) => buttonsUp.Contains(name);
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
