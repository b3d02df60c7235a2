// Stand-in for Unity's engine: the built-in components the game uses, doing the plain work.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color;
    }

    public class GUIText : Component
    {
        public string text;
        public int fontSize;
        public Color color;
        public Material material = new Material();
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;

        // Screen points count from the bottom left; the inset is in screen pixels.
        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    /// <summary>
    /// Bodies here only move by their velocity, in Engine.Frame, with no gravity, unlike Unity's,
    /// which fall by default.
    /// </summary>
    public class Rigidbody : Component
    {
        Vector3 speed;
        internal bool asleep;

        public Vector3 velocity
        {
            get { return speed; }
            set { speed = value; asleep = false; }
        }

        public void Sleep() { speed = new Vector3(); asleep = true; }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public float duration = 5;
        public bool enableEmission = true;
        bool playing;
        float startTime;

        // Plays on awake.
        void Awake() { Play(false); }

        public void Play(bool withChildren)
        {
            foreach (var system in Systems(withChildren)) { system.playing = true; system.startTime = Time.time; }
        }

        /// <summary>
        /// Stop here ends IsAlive at once; in Unity the system stays alive until its emitted
        /// particles die.
        /// </summary>
        public void Stop() { playing = false; }

        public bool IsAlive(bool withChildren)
        {
            return Systems(withChildren).Any(s => s.playing && Time.time < s.startTime + s.duration);
        }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }
    }
}
