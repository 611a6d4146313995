// Stand-in for the Unity engine's built-in components, sound, resources and level
// loading, with only the members that the game calls: no renderer, no contact physics,
// no audio output. Sounds and level loads print a line, so a run shows what the game did.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The camera on the object tagged MainCamera.
        public static Camera main
        {
            get
            {
                GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Collider2D : Behaviour { }

    // What the host's part hands with OnCollisionEnter2D: the object that was hit.
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Rigidbody2D rigidbody { get { return gameObject.rigidbody2D; } }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;

        // A force of one time step on a body of mass 1, along the body's own axes.
        public void AddRelativeForce(Vector2 force)
        {
            double a = transform.rotation.eulerAngles.z * System.Math.PI / 180;
            float c = (float)System.Math.Cos(a), s = (float)System.Math.Sin(a);
            velocity.x += (force.x * c - force.y * s) * Time.deltaTime;
            velocity.y += (force.x * s + force.y * c) * Time.deltaTime;
        }

        public void AddTorque(float torque) { angularVelocity += torque * Time.deltaTime; }
    }

    public static class Physics2D
    {
        // Nothing to ignore: the stand-in has no contacts.
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play(bool withChildren = true) { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        // No animation clips here: the state is only named.
        public void Play(string stateName) { }
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            System.Console.WriteLine("Sound play: " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying) System.Console.WriteLine("Sound stop: " + clip.name);
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            System.Console.WriteLine("Sound play: " + clip.name);
        }
    }

    public static class Resources
    {
        // No assets ship: a clip asked for is a blank placeholder of that name.
        public static T Load<T>(string path) where T : Object
        {
            return typeof(T) == typeof(AudioClip) ? new AudioClip(path) as T : null;
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        // The level loads at the end of the frame; no scene files are read.
        public static void LoadLevelAsync(string levelName) { Engine.levelToLoad = levelName; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : System.Attribute { }
}
