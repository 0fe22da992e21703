// Engine stand-in: the components that the game scripts and the host's prefabs use, each with only
// the state that is read or set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        Vector3 spin;

        /// <summary>
        /// Spin grows by torque times the fixed step, with no mass or inertia, unlike Unity, where
        /// the change is scaled by the inverse inertia tensor.
        /// </summary>
        public void AddTorque(Vector3 torque) { spin = spin + torque * Time.fixedDeltaTime; }

        // One fixed step: a ConstantForce pushes, the velocity moves and the spin (at most 7 rad/s) turns.
        internal void Step(float dt)
        {
            ConstantForce push = GetComponent<ConstantForce>();
            if (push != null) velocity = velocity + push.force * dt;
            transform.position = transform.position + velocity * dt;
            if (spin.magnitude > 7f) spin = spin.normalized * 7f;
            if (spin != Vector3.zero) transform.rotation = Quaternion.AngleAxis(spin.magnitude * dt * Mathf.Rad2Deg, spin) * transform.rotation;
        }
    }

    public class ConstantForce : Component
    {
        public Vector3 force;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Animator : Component
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public float GetFloat(string name) { return values.TryGetValue(name, out float v) ? v : 0f; }
        public int GetInteger(string name) { return (int)GetFloat(name); }
        public void Rebind() { values.Clear(); }

        internal override Component Clone()
        {
            var a = (Animator)base.Clone();
            a.values = new Dictionary<string, float>(values);
            return a;
        }
    }

    public enum MeshTopology { Triangles, Lines, LineStrip, Points }

    public class Mesh : Object
    {
        int[] indices = new int[0];
        MeshTopology topology;

        public int[] GetIndices(int submesh) { return (int[])indices.Clone(); }
        public MeshTopology GetTopology(int submesh) { return topology; }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            this.indices = indices;
            this.topology = topology;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();

        internal override Component Clone()
        {
            var f = (MeshFilter)base.Clone();
            f.mesh = new Mesh();
            f.mesh.SetIndices(mesh.GetIndices(0), mesh.GetTopology(0), 0);
            return f;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Plays nothing; the clip's name is only added to Host.sounds.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { Host.sounds.Add(clip.name); }
    }

    /// <summary>
    /// A particle effect whose stop action is Destroy: its object goes when duration is up.
    /// </summary>
    public class ParticleSystem : MonoBehaviour
    {
        public float duration = 1f;

        void Start() { Destroy(gameObject, duration); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1f;

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class Text : Component
    {
        public string text = "";
    }
}
