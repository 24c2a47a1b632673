// Stand-in for the Unity engine (UnityEngine): camera, animation, audio, particles and immediate-mode GUI.
// Nothing is drawn or heard; each keeps the values it was given so they can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect = 16f / 9f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in Scene.Live())
                    if (c is Camera cam && c.tag == "MainCamera") return cam;
                return null;
            }
        }

        /// <summary>Perspective: (0,0) bottom left, (1,1) top right, z the depth in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = p.z * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(0.5f + p.x / (2 * h * aspect), 0.5f + p.y / (2 * h), p.z);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        readonly Dictionary<int, float> m_weights = new Dictionary<int, float>();

        public void SetBool(string name, bool value) { m_values[name] = value; }
        public void SetFloat(string name, float value) { m_values[name] = value; }
        public void SetInteger(string name, int value) { m_values[name] = value; }
        /// <summary>A trigger reads back as a true bool.</summary>
        public void SetTrigger(string name) { m_values[name] = true; }
        /// <summary>
        /// An unset layer reads 0 here; in Unity the base layer weighs 1.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { m_weights[layerIndex] = weight; }

        public bool GetBool(string name) { return m_values.TryGetValue(name, out object v) && (bool)v; }
        public float GetFloat(string name) { return m_values.TryGetValue(name, out object v) ? (float)v : 0f; }
        public int GetInteger(string name) { return m_values.TryGetValue(name, out object v) ? (int)v : 0; }
        public float GetLayerWeight(int layerIndex) { return m_weights.TryGetValue(layerIndex, out float w) ? w : 0f; }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        string m_playing;

        public void AddClip(AnimationClip clip, string newName) { m_states[newName] = new AnimationState(); }
        public AnimationState this[string name] { get { return m_states.TryGetValue(name, out AnimationState s) ? s : null; } }
        /// <summary>
        /// Switches at once with no fade; only the last clip cross-faded reports IsPlaying, while
        /// Unity keeps the old one playing as it fades.
        /// </summary>
        public void CrossFade(string animation) { if (m_states.ContainsKey(animation)) m_playing = animation; }
        public bool IsPlaying(string name) { return m_playing == name; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, clip or not; in Unity it turns false when the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The text of the last label drawn.</summary>
        public static string lastLabel;
        public static void Label(Rect position, string text, GUIStyle style) { lastLabel = text; }
    }
}
