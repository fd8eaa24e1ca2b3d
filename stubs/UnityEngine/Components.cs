// Stand-in of the Unity engine, written for this project from what its scripts call; not the engine's code.
// Components that record what the scripts set, for the host to show: no renderer, no audio, no real physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Queued forces become velocity (force / mass x 0.02) and velocity position in the physics step;
    /// there is no gravity and no collision detection.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        internal Vector2 force;

        public void AddForce(Vector2 force)
        {
            this.force += force;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>What a script is told of the other side of a collision.</summary>
    public class Collision2D
    {
        internal Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal readonly SortedDictionary<int, float> layerWeights = new SortedDictionary<int, float>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetFloat(int id, float value)
        {
            parameters["#" + id] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = Trigger.Set;
        }

        public void ResetTrigger(string name)
        {
            parameters[name] = Trigger.Reset;
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
            layerWeights[layerIndex] = weight;
        }

        internal enum Trigger { Set, Reset }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;

        /// <summary>The enabled Camera on the active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Host.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }
}
