/*
 * Turns each player action into a method that drives the Engine directly, and Run maps one typed
 * line to one of those methods. Input methods feed Input or a component and then advance frames
 * with Engine.Frame. Show, Get and Prefs read state back through reflection and Format. Start
 * clears static state left by any earlier run before it registers the scenes and loads one, so a
 * session begins with it. Run catches every exception and prints its message, and it returns false
 * once the engine has been asked to quit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace Host
{
    /// <summary>What the player does, one method per command; the command reader and the tests both call these.</summary>
    public static class Commands
    {
        /// <summary>A fresh start of the game at that scene, with the first frame run.</summary>
        public static void Start(string scene)
        {
            Engine.Reset();
            PlayGamesPlatform.Reset();
            MyBannerAds.bannerView = null;
            // The singleton field is private and static, so it is cleared through reflection with
            // a null target.
            typeof(MultiplayerController).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Scenes.Register();
            Scene(scene);
        }

        public static void Scene(string name)
        {
            Engine.LoadScene(name);
            Engine.Frame();
        }

        public static void Wait(float seconds)
        {
            // The frame count is rounded and checked again on each pass. For example, 0.5 s at a
            // frame time of 0.02 s runs 25 frames, and the loop stops early once quit is
            // requested.
            for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.QuitRequested; i++) Engine.Frame();
        }

        public static void Press(string objectName, string componentMethod, string arg = null)
        {
            GameObject go = Engine.Find(objectName) ?? throw new ArgumentException("no active object " + objectName);
            // The text before the dot names the component type and the text after it names the
            // method. Without a dot, parts[1] throws, and Run prints that as an error.
            string[] parts = componentMethod.Split('.');
            Component c = Component(go, parts[0]);
            int args = arg == null ? 0 : 1;
            // Takes the first public method with that name that has one parameter when an argument
            // was given, or none when it was not.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == args)
                ?? throw new ArgumentException(parts[0] + " has no public method " + parts[1]);
            // Converts the argument text to the parameter's type with the invariant culture, so
            // "1.5" becomes a float whatever the system locale.
            object[] values = args == 0 ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            // Rethrows the method's own exception, so its message reaches Run instead of the
            // reflection wrapper's.
            try { m.Invoke(c, values); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static Component Component(GameObject go, string type)
        {
            return go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == type) ?? throw new ArgumentException(go.name + " has no " + type);
        }

        /// <summary>A swipe with mouse button 0 and one touch: down, moving, and up after that many seconds.</summary>
        public static void Swipe(float x1, float y1, float x2, float y2, float seconds = 0.2f)
        {
            // Uses at least two frames, so the pointer always gets a Began and an Ended; with one
            // frame, t would be zero divided by zero.
            int frames = Math.Max(2, (int)Math.Round(seconds / Engine.FrameTime));
            for (int i = 0; i < frames; i++)
            {
                // t runs from 0 to 1. With three frames the pointer sits at the start, midway and
                // the end, in the phases Began, Moved and Ended.
                float t = (float)i / (frames - 1);
                TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved;
                Input.Pointer(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, phase);
                Engine.Frame();
            }
        }

        public static void Key(string key)
        {
            Input.Key(key);
            Engine.Frame();
        }

        /// <summary>A line per active object that shows something, then the banner.</summary>
        public static List<string> Show()
        {
            var lines = new List<string>();
            // Only objects active in the hierarchy count, and an object with nothing to show
            // produces no line.
            foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                var parts = new List<string>();
                foreach (Component c in go.GetComponents<Component>())
                {
                    if (c is Text text) parts.Add("text \"" + text.text + "\"");
                    if (c is Image image) parts.Add("image " + (image.sprite ? image.sprite.name : "none"));
                    // The else below ties the Renderer test to this one, so the texture branch is
                    // tried only for components that are not SpriteRenderers, and null textures
                    // are dropped from it.
                    if (c is SpriteRenderer sr) parts.Add("sprite " + (sr.sprite ? sr.sprite.name : "none"));
                    else if (c is Renderer r && r.materials.Length > 0 && r.materials[0].textures.Count > 0)
                        parts.Add("texture " + string.Join(", ", r.materials.SelectMany(mat => mat.textures.Values).Where(t => t).Select(t => t.name)));
                    if (c is Animator a && a.state != null) parts.Add("state " + a.state);
                    if (c is AudioSource s && s.lastPlayed) parts.Add("sound " + s.lastPlayed.name);
                }
                if (parts.Count > 0) lines.Add(go.name + ": " + string.Join(", ", parts));
            }
            lines.Add("banner: " + (MyBannerAds.bannerView == null ? "none" : MyBannerAds.bannerView.shown ? "shown" : "hidden"));
            return lines;
        }

        public static string Get(string objectName, string componentMember)
        {
            GameObject go = Engine.FindAny(objectName) ?? throw new ArgumentException("no object " + objectName);
            string[] parts = componentMember.Split('.');
            // The names GameObject and Transform address the object and its transform directly;
            // any other name is looked up as a component by its short type name.
            object target = parts[0] == "GameObject" ? go : parts[0] == "Transform" ? go.transform : Component(go, parts[0]);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Walks up the base types with DeclaredOnly, because a private member declared in a
            // base class is not returned when searching the derived type. At each level a field
            // wins over a property of the same name.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(parts[1], flags | BindingFlags.DeclaredOnly);
                if (f != null) return Format(f.GetValue(target));
                PropertyInfo p = t.GetProperty(parts[1], flags | BindingFlags.DeclaredOnly);
                if (p != null) return Format(p.GetValue(target));
            }
            throw new ArgumentException(parts[0] + " has no member " + parts[1]);
        }

        static string Format(object value)
        {
            // Strings are checked before IEnumerable because a string is itself an enumerable of
            // chars and would otherwise print as a list.
            if (value is string s) return s;
            if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
            // Keeps at most three decimals, so 1.23456 prints as 1.235 and 2 prints as 2.
            if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
            // A destroyed or missing Unity object tests false and prints as null.
            if (value is UnityEngine.Object o) return o ? o.name : "null";
            return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static List<string> Prefs()
        {
            return PlayerPrefs.All.Select(kv => kv.Key + " = " + Format(kv.Value)).ToList();
        }

        /// <summary>The opponent's next message: name, url or country as text, or state as 16 numbers.</summary>
        public static void Peer(string kind, string text)
        {
            // For state, the text is a list of space-separated byte values, each read with
            // byte.Parse, so a value above 255 throws. Other kinds send the UTF-8 bytes of the
            // text, and the kind itself is not sent.
            byte[] data = kind == "state" ? text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray() : Encoding.UTF8.GetBytes(text);
            PlayGamesPlatform.Instance.RealTime.Receive(data);
        }

        public static void Ad(string result)
        {
            // Any word other than skipped or failed means Finished.
            Advertisement.NextResult = result == "skipped" ? ShowResult.Skipped : result == "failed" ? ShowResult.Failed : ShowResult.Finished;
        }

        public static void Quit() { Engine.Quit(); }

        public static void Pause() { Engine.Pause(true); }

        /// <summary>Runs one typed command; returns false when the game should stop.</summary>
        public static bool Run(string line)
        {
            // Splitting drops repeated spaces, so the text passed on to press or peer is joined
            // back with single spaces.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            float F(int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }
            try
            {
                switch (w[0])
                {
                    case "wait": Wait(F(1)); break;
                    case "press": Press(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                    case "swipe": Swipe(F(1), F(2), F(3), F(4), w.Length > 5 ? F(5) : 0.2f); break;
                    case "key": Key(w[1]); break;
                    case "show": Show().ForEach(Console.WriteLine); break;
                    case "get": Console.WriteLine(w[1] + " " + w[2] + " = " + Get(w[1], w[2])); break;
                    case "prefs": Prefs().ForEach(Console.WriteLine); break;
                    case "scene": Scene(w[1]); break;
                    case "peer": Peer(w[1], string.Join(" ", w.Skip(2))); break;
                    case "ad": Ad(w[1]); break;
                    case "pause": Pause(); break;
                    case "quit": Quit(); break;
                    default: Console.WriteLine("unknown command: " + w[0]); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            // An empty line has already returned true. Otherwise the result turns false once any
            // command, such as quit, has requested quitting.
            return !Engine.QuitRequested;
        }
    }
}
