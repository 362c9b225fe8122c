// Stand-in for the Unity engine: physics, animation, particles, cameras and sound, as plain components.
// Nothing is drawn or heard: each keeps the state the scripts set, for the host to show.
// Written from what the scripts call; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public sealed class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public sealed class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => flags[name] = value;
        public bool GetBool(string name) => flags.TryGetValue(name, out var v) && v;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class TrailRenderer : Component { }
    public sealed class Camera : Behaviour { }
    public sealed class Canvas : Behaviour { }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public static class AudioSettings
    {
        public static double dspTime => Time.unscaledTime;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float level = 1;
        /// <summary>When the clip was scheduled to start (dspTime), or -1 when stopped.</summary>
        public double scheduled = -1;
        /// <summary>Every clip played with PlayOneShot, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }
        public bool isPlaying => clip != null && scheduled >= 0 && AudioSettings.dspTime >= scheduled &&
            (loop || AudioSettings.dspTime < scheduled + clip.length);
        public void PlayScheduled(double time) => scheduled = time;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
        public void Stop() => scheduled = -1;
    }
}
