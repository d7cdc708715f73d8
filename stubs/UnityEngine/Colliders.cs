// Stand-in for the Unity colliders (not the real library): types only; there is no physics.
namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider { }
}
