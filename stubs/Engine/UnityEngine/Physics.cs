// Stand-in for the engine's physics components (UnityEngine): colliders and rigidbodies keep their
// settings; there is no physics simulation.
namespace UnityEngine
{
    public class Collider : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }
}
