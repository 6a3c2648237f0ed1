// Stand-in for Unity's 2D physics (not Unity): plain, as the plan says: bodies and colliders hold their values;
// nothing is simulated, so no collision or trigger messages are sent.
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
            velocity += mode == ForceMode2D.Impulse ? change : change * Time.deltaTime;
        }
    }
}
