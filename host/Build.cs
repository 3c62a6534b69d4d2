/*
 * Creates GameObjects, attaches them to a parent, sets their active state and adds components, so
 * scene code can build each object in one call. The extension methods return the added component,
 * which lets a caller chain setup onto the object it just made.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>What the scene files of the game hold: objects, their components and inspector values.</summary>
    public static class Build
    {
        public static GameObject Make(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            // Passing false keeps the new object's local transform instead of adjusting it to hold
            // its world position.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        public static GameObject Make(string name, Vector3 position, GameObject parent = null, bool active = true)
        {
            GameObject go = Make(name, parent, active);
            // The position is set after parenting, so it is a world position wherever the parent
            // sits.
            go.transform.position = position;
            return go;
        }

        public static T Add<T>(this GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

        public static Text Text(string name, string text = "", GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            Text t = go.AddComponent<Text>();
            t.text = text;
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return t;
        }

        public static Image Image(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            Image image = go.AddComponent<Image>();
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return image;
        }

        public static AudioSource Sound(this GameObject go) { return go.AddComponent<AudioSource>(); }

        public static AudioClip Clip(string name) { return new AudioClip(name); }

        /// <summary>
        /// The as-cast gives null when nothing is found or when the loaded asset is not a Sprite.
        /// </summary>
        public static Sprite Sprite(string name) { return Resources.Load(name, typeof(Sprite)) as Sprite; }

        /// <summary>A PlaySingleSound with its AudioSource, as the buttons carry.</summary>
        public static PlaySingleSound Single(this GameObject go, string clip)
        {
            // The AudioSource is added before the PlaySingleSound, so it already sits on the
            // object when that component is created.
            go.Sound();
            PlaySingleSound s = go.AddComponent<PlaySingleSound>();
            s.PlaySoundClip = Clip(clip);
            return s;
        }

        public static Renderer Mesh(this GameObject go, params string[] materials)
        {
            Renderer r = go.AddComponent<Renderer>();
            // Creates one new Material per name, in the given order, so index 0 holds the first
            // name.
            r.materials = System.Array.ConvertAll(materials, m => new Material(m));
            return r;
        }
    }
}
