// Stand-in for the Unity engine's components that src/ uses (AudioSource, ParticleSystem,
// TrailRenderer, Rigidbody2D) and for UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems
// and UnityEngine.SocialPlatforms. Nothing is drawn or heard: sounds are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("sound: " + clip?.name);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Records the positions its object passes; the player loop adds one each frame.</summary>
    public class TrailRenderer : Component
    {
        [NonSerialized] internal List<Vector3> points = new List<Vector3>();
        public int positionCount => points.Count;
        public void Clear() => points.Clear();
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>The player loop moves a dynamic body by its velocity; no gravity or collisions.</summary>
    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public Vector2 velocity;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; public float fillAmount = 1; }
    public class Button : Behaviour { public bool interactable = true; }
    public class ScrollRect : Behaviour { public RectTransform content; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
}

namespace UnityEngine.SocialPlatforms
{
    interface INamespaceMarker { }
}
