// Stand-in for Unity's 2D physics (not Unity): plain: bodies and colliders hold their values;
// nothing is simulated, so no collision or trigger messages are sent unless the host reports a contact (Contacts).
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Collider2D : Behaviour { }

    /// <summary>What a collision message tells: the other object.</summary>
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }

    public class Rigidbody2D : Component
    {
        public float mass { get; set; } = 1f;
        public Vector2 velocity { get; set; }

        /// <summary>Changes the velocity: an impulse at once, a force over one physics step (a frame).</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            var change = force / mass;
            // Force changes the velocity at once by force/mass times Time.deltaTime. Unity instead
            // applies it at the next physics step, over the fixed timestep.
            velocity += mode == ForceMode2D.Impulse ? change : change * Time.deltaTime;
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>For the host: what the physics engine reports when two objects touch. Each object's scripts get
    /// OnTriggerEnter2D with the other's collider (Trigger) or OnCollisionEnter2D with a Collision2D (Collide).</summary>
    public static class Contacts
    {
        public static void Trigger(GameObject a, GameObject b)
        {
            Send(a, "OnTriggerEnter2D", ColliderOf(b));
            Send(b, "OnTriggerEnter2D", ColliderOf(a));
        }

        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter2D", new Collision2D { collider = ColliderOf(b) });
            Send(b, "OnCollisionEnter2D", new Collision2D { collider = ColliderOf(a) });
        }

        private static Collider2D ColliderOf(GameObject go) => go.GetComponents<Collider2D>().FirstOrDefault() ?? go.AddComponent<Collider2D>();

        private static void Send(GameObject go, string message, object argument)
        {
            foreach (var script in go.GetComponents<MonoBehaviour>())
                if (Engine.FindMethod(script.GetType(), message) is System.Reflection.MethodInfo m && m.GetParameters().Length == 1)
                    m.Invoke(script, new[] { argument });
        }
    }
}
