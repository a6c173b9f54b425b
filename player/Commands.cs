using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Zalvenia.Library;

namespace Player
{
    /// <summary>
    /// Starts the game as the Unity player does and runs the start program's commands
    /// (wait, click, touch, drag, slide, show, pause, resume, quit). Execute returns what the command
    /// prints; the game's own Debug.Log lines go straight to standard output.
    /// </summary>
    public static class Game
    {
        static int boots;

        /// <summary>Set by quit: the program ends after it.</summary>
        public static bool HasQuit { get; private set; }

        public static void Boot(string dataPath)
        {
            Host.Reset(dataPath);
            if (boots++ > 0)
                ClearStatics();
            HasQuit = false;
            Scenes.Register();
            SceneManager.LoadScene(0);
            // The player runs the first frame (the Start methods) before it can pause or quit.
            Host.Step();
        }

        // What an earlier Boot in this process left behind that a new process would not have:
        // the singletons and static instance/flag fields. Type tables, names and other static
        // readonly data stay.
        static void ClearStatics()
        {
            EventDispatcher.Instance.Clear();
            ResourceManager.Clear();
            LanguageManager.DicFont.Clear();
            PlayerInfo.IsCrewVideo = false;
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            foreach (var type in typeof(GameManager).Assembly.GetTypes())
            {
                if (typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsGenericTypeDefinition)
                {
                    foreach (var field in type.GetFields(flags | BindingFlags.DeclaredOnly))
                        if (!field.IsLiteral && !field.IsInitOnly)
                            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
                for (var b = type.BaseType; b != null; b = b.BaseType)
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singletons<>))
                        b.GetField("_instance", flags).SetValue(null, null);
            }
            typeof(LanguageManager).GetField("languageDataModule", flags).SetValue(null, null);
            // The ad front initialises once per process; its main-thread helper object went with
            // the reset, so it is made again as the first start made it, with an empty queue; the
            // ad SDK stand-in forgets its loaded ads and listeners.
            ((Queue<Action>)typeof(Loom).GetField("ExecuteOnMainThreadQueue", flags).GetValue(null)).Clear();
            Loom.Init();
            org.saturn.zalvenia.game.openapi.ZalveniaGameAdSDK.Reset();
        }

        public static string Execute(string commandLine)
        {
            var output = new StringBuilder();
            var args = commandLine.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0)
                return "";
            string rest = commandLine.Trim().Substring(args[0].Length).Trim();
            switch (args[0])
            {
                case "wait":
                    Host.Run(ParseFloat(args[1]));
                    break;
                case "click":
                    Click(rest, output);
                    break;
                case "touch":
                    var target = Find(rest);
                    if (target == null)
                    {
                        output.AppendLine("no active object " + rest);
                        break;
                    }
                    Vector2 end = Camera.main.WorldToScreenPoint(target.transform.position);
                    Gesture(end + new Vector2(end.x > Screen.width / 2f ? -150f : 150f, 0f), () => Camera.main.WorldToScreenPoint(target.transform.position), 5);
                    break;
                case "drag":
                    var from = new Vector2(ParseFloat(args[1]), ParseFloat(args[2]));
                    var to = new Vector2(ParseFloat(args[3]), ParseFloat(args[4]));
                    Gesture(from, () => to, Math.Max(4, (int)((to - from).magnitude / 30f)));
                    break;
                case "show":
                    if (rest.Length == 0)
                    {
                        foreach (var root in Host.Roots())
                            Show(root.transform, 0, output);
                    }
                    else if ((target = Find(rest)) == null)
                        output.AppendLine("no active object " + rest);
                    else
                        Show(target.transform, 0, output);
                    break;
                case "slide":
                    string sliderPath = rest.Substring(0, rest.LastIndexOf(' ')).Trim();
                    var sliderGo = Find(sliderPath);
                    if (sliderGo == null || sliderGo.GetComponent<Slider>() == null)
                        output.AppendLine("no active slider " + sliderPath);
                    else
                        sliderGo.GetComponent<Slider>().value = ParseFloat(args[args.Length - 1]);
                    break;
                case "pause":
                    Host.SendApplicationPause(true);
                    break;
                case "resume":
                    Host.SendApplicationPause(false);
                    break;
                case "quit":
                    Host.SendApplicationQuit();
                    HasQuit = true;
                    break;
                default:
                    output.AppendLine("unknown command " + args[0]);
                    break;
            }
            return output.ToString();
        }

        static float ParseFloat(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        static void Click(string path, StringBuilder output)
        {
            var go = Find(path);
            if (go == null)
            {
                output.AppendLine(Find(path, false) == null ? "no object " + path : "inactive: " + path);
                return;
            }
            var button = go.GetComponent<Button>();
            if (button == null)
                output.AppendLine("no Button on " + Host.Path(go.transform));
            else if (!button.interactable)
                output.AppendLine("not interactable: " + Host.Path(go.transform));
            else
            {
                // As Unity's event system does, an exception in a listener is logged, not thrown.
                try { button.onClick.Invoke(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // One touch: Began at the start point, Moved over the given number of frames onto the
        // end point (read again each frame, so a moving target is followed), Ended there.
        static void Gesture(Vector2 start, Func<Vector2> end, int moves)
        {
            Host.SetTouch(TouchPhase.Began, start);
            Host.Step();
            for (int i = 1; i <= moves; i++)
            {
                Host.SetTouch(TouchPhase.Moved, Vector2.Lerp(start, end(), (float)i / moves));
                Host.Step();
            }
            Host.SetTouch(TouchPhase.Ended, end());
            Host.Step();
        }

        /// <summary>
        /// The first object (in hierarchy order) whose path ends with the given path; a
        /// "(Clone)" suffix of a name may be left out, and "name#n" picks the n-th of that name.
        /// </summary>
        public static GameObject Find(string path, bool activeOnly = true)
        {
            string[] wanted = path.Trim('/').Split('/');
            var stack = new List<Transform>();
            var roots = Host.Roots();
            for (int i = roots.Count - 1; i >= 0; i--)
                stack.Add(roots[i].transform);
            while (stack.Count > 0)
            {
                var t = stack[stack.Count - 1];
                stack.RemoveAt(stack.Count - 1);
                if (activeOnly && !t.gameObject.activeSelf)
                    continue;
                if (Matches(t, wanted))
                    return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--)
                    stack.Add(t.GetChild(i));
            }
            return null;
        }

        // A part "name#n" matches only the n-th (from 1) of the siblings of that name.
        static bool Matches(Transform t, string[] wanted)
        {
            for (int i = wanted.Length - 1; i >= 0; i--, t = t.parent)
            {
                string name = wanted[i];
                int n = 0, hash = name.LastIndexOf('#');
                if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
                    name = name.Substring(0, hash);
                if (t == null || (t.name != name && t.name != name + "(Clone)") || (n > 0 && SameNameIndex(t) != n))
                    return false;
            }
            return true;
        }

        static int SameNameIndex(Transform t)
        {
            int n = 1;
            for (int i = 0; t.parent != null && t.parent.GetChild(i) != t; i++)
                if (t.parent.GetChild(i).name == t.name)
                    n++;
            return n;
        }

        static void Show(Transform t, int depth, StringBuilder output)
        {
            if (!t.gameObject.activeSelf)
                return;
            var line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
            if (t.GetComponentInParent<Canvas>() == null)
                line.Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", t.position.x, t.position.y));
            var text = t.GetComponent<Text>();
            if (text != null)
                line.Append(" \"").Append(text.text).Append('"');
            var image = t.GetComponent<Image>();
            if (image != null && image.sprite != null)
                line.Append(" sprite=").Append(image.sprite.name);
            var raw = t.GetComponent<RawImage>();
            if (raw != null && raw.texture != null)
                line.Append(" texture=").Append(raw.texture.name);
            var spriteRenderer = t.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null && spriteRenderer.sprite != null)
                line.Append(" sprite=").Append(spriteRenderer.sprite.name);
            if (spriteRenderer != null && !spriteRenderer.color.Equals(Color.white))
                line.Append(string.Format(" color={0:X2}{1:X2}{2:X2}{3:X2}", (int)Math.Round(spriteRenderer.color.r * 255), (int)Math.Round(spriteRenderer.color.g * 255), (int)Math.Round(spriteRenderer.color.b * 255), (int)Math.Round(spriteRenderer.color.a * 255)));
            foreach (var audio in t.GetComponents<AudioSource>())
                line.Append(string.Format(CultureInfo.InvariantCulture, " [audio {0} vol={1:0.##}{2}]", audio.clip != null ? audio.clip.name : audio.lastOneShot != null ? audio.lastOneShot.name : "-", audio.volume, audio.mute ? " muted" : ""));
            var slider = t.GetComponent<Slider>();
            if (slider != null)
                line.Append(string.Format(CultureInfo.InvariantCulture, " slider={0:0.###}", slider.value));
            var button = t.GetComponent<Button>();
            if (button != null)
                line.Append(button.interactable ? " [button]" : " [button off]");
            output.AppendLine(line.ToString());
            for (int i = 0; i < t.childCount; i++)
                Show(t.GetChild(i), depth + 1, output);
        }
    }
}
