// Reads play's commands, one a line, and does the host's part for each: load, spawn, set, touch, leave, press,
// release, axis, send, step, show. A line it cannot read gets one line saying so, and play goes on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Run strips a trailing # remark, splits the rest into words and hands the first word to Do. Every
/// input error is raised as a Misread, and Run is the only place that catches one. The message
/// becomes the single line printed for that command, and the next line is then read as usual. Set
/// and Send turn text into typed values through Parse, and every object name goes through Find.
/// </summary>
public class Interpreter
{
    private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
    private readonly TextWriter output;

    public Interpreter(TextWriter output)
    {
        this.output = output;
        // Host.Log and Host.LoadScene are static, so the most recently built Interpreter receives
        // the engine's log lines and its scene loads. The clock is reset here so that Time.time
        // counts from 0 for this run.
        Host.Log = output.WriteLine;
        // A load asked for by a script is carried out at the end of Host.Step through this
        // delegate, so it prints the same line as the load command.
        Host.LoadScene = Load;
        Host.ResetClock();
    }

    public void Load(int index)
    {
        // SceneBuilder.Load has already cleared the old scene and set the level when it returns
        // false, so an index that has no level leaves an empty scene rather than the previous one.
        output.WriteLine(SceneBuilder.Load(index)
            ? "scene " + index + " loaded"
            : "scene " + index + " loaded: no script of this project is in it, the scene stays empty");
    }

    public void Run(string line)
    {
        // Everything from the first # on is dropped, so "step 5 # wait" runs "step 5". A # inside
        // a value also cuts the value there.
        int comment = line.IndexOf('#');
        // A null separator splits on any whitespace, and empty entries are removed, so runs of
        // spaces or tabs never produce empty words.
        string[] words = (comment >= 0 ? line.Substring(0, comment) : line)
            .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // A blank line, or a line holding only a remark, does nothing and prints nothing.
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            Do(words[0], words.Skip(1).ToArray());
        }
        catch (Misread e)
        {
            output.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// Each case takes its words through Arg or Number, so a missing or unreadable word throws a
    /// Misread before any call into Host.
    /// </summary>
    private void Do(string command, string[] args)
    {
        switch (command)
        {
            case "load":
                Load(Number<int>(Arg(args, 0)));
                break;
            case "spawn":
                Spawn(args);
                break;
            case "set":
                // The words after NAME.FIELD are joined with single spaces, so a value may span
                // several words, e.g. "set Player.Hiz 12" gives the value "12". Runs of spaces
                // inside a value collapse to one space.
                Set(Arg(args, 0), string.Join(" ", args.Skip(1)));
                break;
            case "touch":
                // Host.Touch only queues the contact, which begins in the next step. It returns
                // false only when one of the objects lacks a Collider2D; leave makes no such
                // check.
                if (!Host.Touch(Find(Arg(args, 0)), Find(Arg(args, 1))))
                {
                    throw new Misread("touch needs a Collider2D on both objects");
                }
                break;
            case "leave":
                Host.Leave(Find(Arg(args, 0)), Find(Arg(args, 1)));
                break;
            case "press":
                Host.Press(Arg(args, 0));
                break;
            case "release":
                Host.Release(Arg(args, 0));
                break;
            case "axis":
                Host.SetAxis(Arg(args, 0), Number<float>(Arg(args, 1)));
                break;
            case "send":
                Send(Find(Arg(args, 0)), Arg(args, 1), args.Skip(2).ToArray());
                break;
            case "step":
                // With no count, step runs one frame, and a count of 0 or less runs none. At 0.02
                // s a frame, "step 50" advances one second of game time.
                for (int n = args.Length > 0 ? Number<int>(args[0]) : 1; n > 0; n--)
                {
                    Host.Step();
                }
                break;
            case "show":
                if (args.Length == 0)
                {
                    ShowScene();
                }
                else
                {
                    Show(Find(args[0]));
                }
                break;
            default:
                throw new Misread("unknown command: " + command);
        }
    }

    /// <summary>
    /// Gives the i-th word or throws a Misread. Words beyond the ones a command reads are ignored,
    /// except where a command joins or skips the rest.
    /// </summary>
    private static string Arg(string[] args, int i)
    {
        if (i >= args.Length)
        {
            throw new Misread("missing a word: see the commands in README.md");
        }
        return args[i];
    }

    /// <summary>
    /// The conversion uses the invariant culture, so a decimal point is always "." whatever the
    /// machine's culture. A format or overflow error becomes a Misread, so "step x" prints "not a
    /// number: x".
    /// </summary>
    private static T Number<T>(string text)
    {
        try
        {
            return (T)Convert.ChangeType(text, typeof(T), Invariant);
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            throw new Misread("not a number: " + text);
        }
    }

    private static GameObject Find(string name)
    {
        // The match is exact and case-sensitive. When names repeat, the earliest object in
        // Host.Objects wins, and objects kept out of the scene, such as the arrow prefab, are
        // never found.
        GameObject o = Host.Objects.FirstOrDefault(x => x.name == name);
        if (o == null)
        {
            throw new Misread("no object named " + name);
        }
        return o;
    }

    private void Spawn(string[] args)
    {
        string name = Arg(args, 0);
        List<Type> scripts = new List<Type>();
        string tag = null, layer = null;
        bool trigger = false;
        // The words after the name are tag=, layer=, trigger or script names, in any order, e.g.
        // "spawn Rock Bicak tag=Arrow trigger".
        foreach (string word in args.Skip(1))
        {
            if (word.StartsWith("tag="))
            {
                tag = word.Substring(4);
            }
            else if (word.StartsWith("layer="))
            {
                layer = word.Substring(6);
            }
            else if (word == "trigger")
            {
                trigger = true;
            }
            else
            {
                // Every script name is resolved before anything is created, so an unknown script
                // throws and leaves the scene untouched.
                scripts.Add(SceneBuilder.ScriptType(word) ?? throw new Misread("no script named " + word));
            }
        }
        // The layer is resolved before SceneBuilder.Spawn for the same reason: a bad layer creates
        // nothing. Without layer= the object gets layer 0.
        int layerNumber = layer == null ? 0 : Layer(layer);
        GameObject o = SceneBuilder.Spawn(name, scripts, trigger);
        // Without tag= the object keeps the tag it was created with.
        o.tag = tag ?? o.tag;
        o.layer = layerNumber;
    }

    private static int Layer(string name)
    {
        // The text is first tried as a layer name. A negative result counts as unknown, and the
        // text is then read as a number, so "layer=8" also works.
        int layer = LayerMask.NameToLayer(name);
        if (layer < 0 && !int.TryParse(name, out layer))
        {
            throw new Misread("no layer named " + name);
        }
        return layer;
    }

    private void Set(string target, string value)
    {
        // The split is at the last dot, so object names may contain dots: "Boss.Enemy.speed" means
        // object "Boss.Enemy", field "speed".
        int dot = target.LastIndexOf('.');
        if (dot < 0)
        {
            throw new Misread("set takes NAME.FIELD VALUE");
        }
        GameObject o = Find(target.Substring(0, dot));
        string field = target.Substring(dot + 1);
        // These four names act on the GameObject itself and take precedence over any component
        // member with the same name.
        switch (field)
        {
            case "active":
                o.SetActive(Value<bool>(value));
                return;
            case "tag":
                o.tag = value;
                return;
            case "layer":
                o.layer = Layer(value);
                return;
            case "position":
                o.transform.position = Value<Vector3>(value);
                return;
        }
        // Scripts are searched before engine components. OrderBy is stable, so each group keeps
        // its component order, and the first component that has the member receives the value.
        foreach (Component c in o.components.OrderBy(c => c is MonoBehaviour ? 0 : 1))
        {
            // On a script, only inspector fields are visible: public or [SerializeField],
            // including those of base classes. A private field without [SerializeField] cannot be
            // set. Other components expose their public instance fields.
            FieldInfo f = Members(c).FirstOrDefault(m => m.Name == field);
            PropertyInfo p = c.GetType().GetProperty(field);
            // For a component that has both a field and a writable public property of that name,
            // the field wins.
            if (f != null)
            {
                f.SetValue(c, Parse(value, f.FieldType));
                return;
            }
            if (p != null && p.CanWrite)
            {
                p.SetValue(c, Parse(value, p.PropertyType));
                return;
            }
        }
        throw new Misread("no field " + field + " on " + o.name);
    }

    private static IEnumerable<FieldInfo> Members(Component c)
    {
        return c is MonoBehaviour
            ? SceneBuilder.InspectorFields(c.GetType())
            : c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
    }

    private static T Value<T>(string text)
    {
        return (T)Parse(text, typeof(T));
    }

    private static object Parse(string text, Type type)
    {
        // "null" clears reference-typed members only. For a value type it goes on to conversion
        // and fails there.
        if (text == "null" && !type.IsValueType)
        {
            return null;
        }
        if (type == typeof(string))
        {
            return text;
        }
        if (type == typeof(Vector3) || type == typeof(Vector2))
        {
            // Vectors are comma-separated floats with missing parts taken as 0: "3" gives (3,0,0)
            // and "1,2" gives (1,2,0). A Vector2 drops z, and parts after the third are ignored.
            float[] n = text.Split(',').Select(Number<float>).ToArray();
            Vector3 v = new Vector3(n[0], n.Length > 1 ? n[1] : 0f, n.Length > 2 ? n[2] : 0f);
            return type == typeof(Vector2) ? (object)(Vector2)v : v;
        }
        if (type == typeof(GameObject))
        {
            return Find(text);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // A component-typed member is set by naming the object that carries the component. The
            // value is that object's first component of the member's type.
            return Find(text).GetComponent(type) ?? throw new Misread(text + " has no " + type.Name);
        }
        if (type.IsEnum)
        {
            // Enum.Parse accepts a member name, matched case-sensitively, or a number.
            return Enum.Parse(type, text);
        }
        try
        {
            // The remaining types go through Convert.ChangeType, so bool reads "true" or "false"
            // in any case and numbers are read in the invariant culture.
            return Convert.ChangeType(text, type, Invariant);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            throw new Misread("not a " + type.Name + ": " + text);
        }
    }

    /// <summary>Calls a script's method by name, as a UI button or an animation event does.</summary>
    private void Send(GameObject o, string method, string[] args)
    {
        // Scripts are tried in component order over a snapshot of the list. Only the first whose
        // type, or a base class below MonoBehaviour, has a method of that name with exactly that
        // many parameters is called.
        foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
        {
            MethodInfo m = Host.FindMethod(script.GetType(), method, args.Length);
            if (m != null)
            {
                Type[] types = m.GetParameters().Select(p => p.ParameterType).ToArray();
                // Each word is parsed to its parameter's type before the call, so a bad word
                // throws a Misread and the method never runs. Whatever the method itself throws is
                // printed by Host.Invoke.
                Host.Invoke(script, m, args.Select((a, i) => Parse(a, types[i])).ToArray());
                return;
            }
        }
        throw new Misread("no method " + method + " with " + args.Length + " argument(s) on " + o.name);
    }

    private void ShowScene()
    {
        Camera camera = Camera.main;
        // The camera is Camera.main: the first enabled Camera on an active object tagged
        // MainCamera. When there is none, the line ends with "no camera".
        output.WriteLine("scene " + Application.loadedLevel + ", time " + Format(Time.time) + (camera == null ? ", no camera"
            : ", camera " + camera.gameObject.name + " at " + Format(camera.transform.position)
            + ", orthographicSize " + Format(camera.orthographicSize) + ", fieldOfView " + Format(camera.fieldOfView)));
        foreach (GameObject o in Host.Objects)
        {
            // "shown" reflects the object's own active flag only. An active child of a hidden
            // parent still prints as shown.
            output.WriteLine(o.name + ": " + (o.activeSelf ? "shown" : "hidden") + " at " + Format(o.transform.position));
        }
    }

    private void Show(GameObject o)
    {
        string n = o.name + ": ";
        // The object's general facts come first, each line prefixed with its name. After them
        // comes one line or group per component.
        output.WriteLine(n + "active " + Format(o.activeSelf) + ", tag " + o.tag + ", layer " + LayerMask.LayerToName(o.layer));
        output.WriteLine(n + "position " + Format(o.transform.position) + ", scale " + Format(o.transform.localScale)
            + ", parent " + (o.transform.parent == null ? "none" : o.transform.parent.gameObject.name));
        output.WriteLine(n + "components " + string.Join(", ", o.components.Select(c => c.GetType().Name)));
        foreach (Component c in o.components)
        {
            if (c is MonoBehaviour)
            {
                foreach (FieldInfo f in SceneBuilder.InspectorFields(c.GetType()))
                {
                    // Script fields are prefixed with the script's type name rather than the
                    // object's name, so two scripts with a field of the same name stay apart.
                    output.WriteLine(c.GetType().Name + "." + f.Name + " = " + Format(f.GetValue(c)));
                }
            }
            else if (c is Animator animator)
            {
                output.WriteLine(n + "Animator enabled " + Format(animator.enabled));
                foreach (KeyValuePair<string, object> p in animator.parameters)
                {
                    output.WriteLine(n + "Animator " + p.Key + " = " + Format(p.Value));
                }
                // Layer weights come from a SortedDictionary, so they print in ascending layer
                // index.
                foreach (KeyValuePair<int, float> w in animator.layerWeights)
                {
                    output.WriteLine(n + "Animator layer " + w.Key + " weight " + Format(w.Value));
                }
            }
            else if (c is AudioSource audio)
            {
                output.WriteLine(n + "AudioSource playing " + Format(audio.isPlaying) + ", volume " + Format(audio.volume));
            }
            else if (c is UnityEngine.UI.Text text)
            {
                output.WriteLine(n + "Text " + Format(text.text));
            }
            else if (c is UnityEngine.UI.Image image)
            {
                output.WriteLine(n + "Image enabled " + Format(image.enabled));
            }
            else if (c is Rigidbody2D body)
            {
                output.WriteLine(n + "Rigidbody2D velocity " + Format(body.velocity) + ", gravityScale "
                    + Format(body.gravityScale) + ", mass " + Format(body.mass));
            }
            else if (c is Collider2D collider)
            {
                output.WriteLine(n + "Collider2D isTrigger " + Format(collider.isTrigger));
            }
            else if (c is Camera camera)
            {
                output.WriteLine(n + "Camera orthographicSize " + Format(camera.orthographicSize) + ", fieldOfView " + Format(camera.fieldOfView));
            }
        }
    }

    private static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "null";
            case bool b:
                return b ? "true" : "false";
            case float f:
                // Floats get at most four decimals, with trailing zeros dropped: 1.23456 prints
                // "1.2346" and 2 prints "2".
                return f.ToString("0.####", Invariant);
            case string s:
                return "\"" + s + "\"";
            case Vector2 v:
                return "(" + Format(v.x) + ", " + Format(v.y) + ")";
            case Vector3 v:
                return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
            case GameObject g:
                // A reference to a destroyed object still prints its name, marked "(gone)", so a
                // stale script field can be told apart from null.
                return g.name + (g.destroyed ? " (gone)" : "");
            case Component c:
                return c.gameObject.name + (c.destroyed ? " (gone)" : "");
            case Array a:
                // Array elements are formatted one by one through this same method, so arrays of
                // vectors or objects print as they would alone.
                return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
            case Animator.Trigger t:
                return "trigger " + (t == Animator.Trigger.Set ? "set" : "reset");
            default:
                // Everything else, such as int, double or an enum, goes through Convert.ToString
                // with the invariant culture.
                return Convert.ToString(value, Invariant);
        }
    }

    /// <summary>
    /// The one exception type Run catches. Its message is printed as the whole output line for the
    /// failed command.
    /// </summary>
    private sealed class Misread : Exception
    {
        public Misread(string message) : base(message)
        {
        }
    }
}
