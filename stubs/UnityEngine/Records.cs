// Stand-in for UnityEngine's rendering, sound and resources: plain records of what the game sets and plays, with blank placeholder art.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; } = 8;
        public virtual int height { get; protected set; } = 8;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; name = string.Empty; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot are ignored here, unlike Unity, where they cut and anchor the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Material : Object
    {
        public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;

        public Material(string name) { this.name = name; }

        public Texture mainTexture { get { return textures.TryGetValue("_MainTex", out Texture t) ? t : null; } set { textures["_MainTex"] = value; } }
        public void SetTexture(string property, Texture texture) { textures[property] = texture; }
        /// <summary>
        /// Only _Color is kept. Unity stores any colour property.
        /// </summary>
        public void SetColor(string property, Color value) { if (property == "_Color") color = value; }
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material("Default") };
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        public readonly List<Vector3> positions = new List<Vector3>();

        public void SetVertexCount(int count)
        {
            while (positions.Count > count) positions.RemoveAt(positions.Count - 1);
            while (positions.Count < count) positions.Add(Vector3.zero);
        }

        public void SetPosition(int index, Vector3 position) { if (index < positions.Count) positions[index] = position; }
    }

    public class TrailRenderer : Renderer
    {
        public float time;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public static class QualitySettings
    {
        public static float shadowDistance = 13f;
        public static int masterTextureLimit;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip lastPlayed;
        public void Play() { lastPlayed = clip; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastPlayed = clip; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public enum FullScreenMovieControlMode { CancelOnInput }

    public static class Handheld
    {
        /// <summary>
        /// Only logs the path; Unity plays the movie.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Debug.Log("movie: " + path); }
    }

    public static class Resources
    {
        /// <summary>
        /// Returns a blank 8 × 8 texture for any path. Unity returns null when nothing is at the
        /// path.
        /// </summary>
        public static Object Load(string path) { return new Texture2D(8, 8) { name = path }; }

        public static Object Load(string path, System.Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = path };
            return Load(path);
        }
    }
}
