// Stand-in for Unity's camera, animation, audio, rendering and particle parts: they keep their state; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The camera is only rotated and positioned; projection uses fieldOfView and the Screen size,
    /// with no near or far clip planes or viewport rect.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                    if (g.Live && g.tag == "MainCamera") { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = l.z == 0 ? 1e-5f : l.z;
            return new Vector3((l.x / (z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (z * Tan) + 1) / 2 * Screen.height, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 l = new Vector3((p.x / Screen.width * 2 - 1) * p.z * Tan * Aspect, (p.y / Screen.height * 2 - 1) * p.z * Tan, p.z);
            return transform.position + transform.rotation * l;
        }
    }

    [Serializable]
    public sealed class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1;
        internal float start = -1;
    }

    /// <summary>Clips by name with a length; a played clip is playing until its length (over its speed) has passed.</summary>
    public sealed class Animation : Behaviour
    {
        public List<AnimationState> clips = new List<AnimationState>();
        public void AddClip(string name, float length) { clips.Add(new AnimationState { name = name, length = length }); }
        public AnimationState this[string name] { get { return clips.Find(c => c.name == name); } }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState c in clips) c.start = -1;
            s.start = Time.time;
            return true;
        }
        /// <summary>
        /// fadeLength is ignored and the clip starts at once, while Unity blends into it over the
        /// fade time.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (AnimationState c in clips) c.start = -1; }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.start = -1; }
        static bool Running(AnimationState c) { return c.start >= 0 && Time.time - c.start < c.length / Math.Max(Math.Abs(c.speed), 1e-5f); }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && Running(s); }
        public bool isPlaying { get { return clips.Exists(Running); } }
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        /// <summary>
        /// loop is never read, so a played clip counts as playing until Stop. In Unity, isPlaying
        /// turns false when a clip that does not loop ends.
        /// </summary>
        public bool isPlaying { get { return playing && clip != null; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class Texture : Object
    {
        int w, h;
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
    }
    public sealed class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Dictionary<string, object> values = new Dictionary<string, object>();
        public Material() { }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { values[name + ".offset"] = value; }
        public void SetTextureScale(string name, Vector2 value) { values[name + ".scale"] = value; }
    }

    public class Renderer : Component
    {
        bool on = true;
        public Material sharedMaterial;
        public bool enabled { get { return on; } set { on = value; } }
        /// <summary>
        /// This returns the shared material itself, so changes reach every user of it. Unity's
        /// material getter gives this renderer its own copy.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }
    public class MeshRenderer : Renderer { }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector3[] normals;
        public Vector2[] uv;
        public int[] triangles;
    }
    public sealed class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public struct Particle
    {
        public Vector3 position { get; set; }
        public Vector3 velocity { get; set; }
        public float energy { get; set; }
    }

    /// <summary>Legacy emitter: while emit is on it emits particles at its position that move and lose energy.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float maxEnergy = 1;
        public float emitRate = 10;
        public Vector3 localVelocity = Vector3.forward;
        List<Particle> live = new List<Particle>();
        float owed;
        /// <summary>
        /// Only particles are kept here. Their energy is always maxEnergy and their velocity is
        /// localVelocity turned by the rotation, with none of the emitter's random ranges.
        /// </summary>
        public Particle[] particles { get { return live.ToArray(); } set { live = new List<Particle>(value); } }
        internal override void EngineTick()
        {
            float dt = Time.deltaTime;
            for (int i = 0; i < live.Count; i++)
            {
                Particle p = live[i];
                p.position += p.velocity * dt;
                p.energy -= dt;
                live[i] = p;
            }
            live.RemoveAll(p => p.energy <= 0);
            if (!emit) return;
            for (owed += emitRate * dt; owed >= 1; owed--)
                live.Add(new Particle { position = transform.position, velocity = transform.rotation * localVelocity, energy = maxEnergy });
        }
    }

    public sealed class ParticleSystem : Component
    {
        public float time;
        /// <summary>
        /// Only the time is kept, and withChildren is ignored. Unity would also advance the
        /// particles.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
    }

    /// <summary>Reads a local file, with or without "file://": text, a PNG's size, or an error when it is missing.</summary>
    public class WWW
    {
        byte[] data;
        public WWW(string url)
        {
            // Only local files are read, and any other URL is taken as a file path. Unity's WWW
            // also fetches over HTTP.
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) data = File.ReadAllBytes(path);
            else error = "Couldn't open file " + path;
        }
        public string error { get; private set; }
        /// <summary>
        /// The file is read in the constructor, so the request is finished at once, unlike Unity's
        /// WWW, which loads over later frames.
        /// </summary>
        public bool isDone { get { return true; } }
        public string text { get { return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); } }
        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(8, 8);
                // Only the size is taken from the PNG header: width and height are big-endian
                // integers at offsets 16 and 20. No pixels are decoded.
                if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
                {
                    t.width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                    t.height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
                }
                return t;
            }
        }
    }
}
