// Stand-in for the Unity engine (4.x API), written for this project: cameras, GUI textures and texts,
// sound, animator and particle components. Nothing is drawn or heard: each keeps the state that the
// scripts set, plays are recorded, and the orthographic camera converts between world and screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera looking down the z axis.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.alive && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        Rect PixelRect() { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Rect pixels = PixelRect();
            Vector3 offset = position - transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * pixels.width / pixels.height;
            return new Vector3(pixels.x + (offset.x / halfWidth + 1) * pixels.width / 2,
                pixels.y + (offset.y / halfHeight + 1) * pixels.height / 2, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect pixels = PixelRect();
            float halfHeight = orthographicSize, halfWidth = orthographicSize * pixels.width / pixels.height;
            return transform.position + new Vector3(((position.x - pixels.x) * 2 / pixels.width - 1) * halfWidth,
                ((position.y - pixels.y) * 2 / pixels.height - 1) * halfHeight, position.z);
        }
    }

    /// <summary>A screen-space picture; its inset is placed at transform.position times the screen size.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 anchor = transform.position;
            return new Rect(anchor.x * Screen.width + pixelInset.x, anchor.y * Screen.height + pixelInset.y,
                pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing aloud: every one-shot is kept in order with its volume.</summary>
    public class AudioSource : Behaviour
    {
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip clip, float volume)>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { played.Add((clip, volumeScale)); }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public void SetFloat(string name, float value) { parameters[name] = value; }
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }
}
