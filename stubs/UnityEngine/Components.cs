// Stand-in for the Unity engine (not Unity's code): the built-in components that the game's scripts
// use. The engine's frame moves a rigidbody by its velocity and an agent towards its destination.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class Light : Component
    {
        public float range = 10;
    }

    /// <summary>
    /// Sounds are blank placeholders: Play records the source, so that a run can show what played.
    /// </summary>
    public class AudioSource : Component
    {
        public static readonly List<AudioSource> played = new List<AudioSource>();
        public float volume = 1;

        public void Play() => played.Add(this);
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks straight at its destination at its speed; there is no navigation mesh.
    /// </summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        internal Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;
    }
}
