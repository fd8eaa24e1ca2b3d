// Builds a build index's scene as the engine would load it: the player with the level's scripts, the main camera,
// a placeholder for every empty inspector field of the scene's scripts, and the few facts the scripts need of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
    /// <summary>
    /// Maps a build index to the script types added to the player. Every entry includes PlayerMain,
    /// because Load sets PlayerMain's fields. Indexes not listed, such as 4, load as an empty
    /// scene.
    /// </summary>
    private static readonly Dictionary<int, string[]> Levels = new Dictionary<int, string[]>
    {
        [3] = new[] { "PlayerMain" },
        [5] = new[] { "PlayerMain", "PlayerMain_Level2" },
        [7] = new[] { "PlayerMain", "PlayerMain_Level2", "PlayerMain_Level3" },
        [9] = new[] { "PlayerMain", "PlayerMain_Level4" },
        [11] = new[] { "PlayerMain", "PlayerMain_Level5" },
    };

    /// <summary>Long enough for the indexes the scripts use.</summary>
    private static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
    {
        ["Health"] = 5, ["TrollWarlords"] = 11, ["GameObjects"] = 10, ["PathPoints"] = 2,
    };

    /// <summary>
    /// Script types are looked up by name in the assembly that holds PlayerMain.
    /// </summary>
    private static readonly Assembly Scripts = typeof(PlayerMain).Assembly;

    /// <summary>Loads a build index: a level is built, any other index stays empty (false).</summary>
    public static bool Load(int index)
    {
        // BeginScene runs before the index is checked, so even an index with no level clears the
        // old scene and sets Application.loadedLevel.
        Host.BeginScene(index);
        string[] scripts;
        if (!Levels.TryGetValue(index, out scripts))
        {
            return false;
        }
        // The MainCamera tag makes Camera.main find this camera. Its z of -10 is kept by
        // CameraTracksPlayer, which copies only the player's x and y.
        GameObject camera = new GameObject("MainCamera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraTracksPlayer>();

        // The arrow prefab gets a trigger collider and a speed of 20, then is taken out of the
        // scene. It therefore gets no Start or Update, Find cannot reach it, and it lives only as
        // PlayerMain's bicakPrefab.
        GameObject arrow = Create("Bicak", new[] { typeof(Bicak) }, true);
        arrow.tag = "Arrow";
        SetField(arrow.GetComponent<Bicak>(), "speed", 20f);
        Host.KeepOutOfScene(arrow);

        GameObject player = Create("Player", scripts.Select(ScriptType), false);
        player.tag = "Player";
        player.AddComponent<UnityEngine.UI.Text>();
        SetField(player.GetComponent<PlayerMain>(), "Hiz", 10f);
        SetField(player.GetComponent<PlayerMain>(), "ziplamaKuvveti", 1000f);
        SetField(player.GetComponent<PlayerMain>(), "bicakPrefab", arrow);
        // Fill runs after the fields above are set and fills only null fields, so bicakPrefab
        // keeps the arrow instead of getting a placeholder.
        Fill(player);
        // Levels 5, 9 and 11 each get one empty object whose name and tag are the same.
        string back = index == 5 ? "Level2Back" : index == 9 ? "Level4Back" : index == 11 ? "Level5Back" : null;
        if (back != null)
        {
            new GameObject(back) { tag = back };
        }
        return true;
    }

    public static Type ScriptType(string name)
    {
        // Matches the simple type name and ignores namespaces. It gives null when no MonoBehaviour
        // has that name, which Spawn turns into "no script named".
        return Scripts.GetTypes().FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t));
    }

    /// <summary>An active object with a Rigidbody2D, a Collider2D, an Animator, an AudioSource and the scripts,
    /// their empty inspector fields filled with placeholders.</summary>
    public static GameObject Spawn(string name, IEnumerable<Type> scripts, bool trigger)
    {
        GameObject o = Create(name, scripts, trigger);
        // Fill comes after Create so that every script is already attached when its empty fields
        // are filled.
        Fill(o);
        return o;
    }

    private static GameObject Create(string name, IEnumerable<Type> scripts, bool trigger)
    {
        GameObject o = new GameObject(name);
        // Every object gets these four components before its scripts, so a script can find them
        // with GetComponent. The trigger flag affects only the Collider2D.
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Collider2D>().isTrigger = trigger;
        o.AddComponent<Animator>();
        o.AddComponent<AudioSource>();
        foreach (Type script in scripts)
        {
            o.AddComponent(script);
        }
        return o;
    }

    public static IEnumerable<FieldInfo> InspectorFields(Type type)
    {
        // The walk stops before MonoBehaviour, so fields declared in a script's own base classes
        // count. DeclaredOnly keeps an inherited field from being listed once per level, and a
        // derived class's fields come before its base's.
        for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                {
                    yield return f;
                }
            }
        }
    }

    public static void SetField(object target, string name, object value)
    {
        // First throws when the name is not an inspector field of the target's type.
        InspectorFields(target.GetType()).First(f => f.Name == name).SetValue(target, value);
    }

    private static bool IsSceneType(Type t)
    {
        return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
    }

    /// <summary>Fills every empty object or component field of the object's scripts; fields of one name share one
    /// placeholder.</summary>
    private static void Fill(GameObject owner)
    {
        // The component list is snapshotted because a placeholder found by name can be the owner
        // itself, and adding a component to it would change the list being walked.
        foreach (MonoBehaviour script in owner.components.OfType<MonoBehaviour>().ToList())
        {
            foreach (FieldInfo f in InspectorFields(script.GetType()))
            {
                Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                // Only GameObject or Component fields, and arrays of them, are filled. Numbers,
                // strings, clips and the like keep their values.
                if (!IsSceneType(element))
                {
                    continue;
                }
                // A field that already holds a value is left alone, as is an array that already
                // has elements.
                if (!f.FieldType.IsArray && f.GetValue(script) == null)
                {
                    f.SetValue(script, Placeholder(f.Name, element, owner));
                }
                else if (f.FieldType.IsArray && (f.GetValue(script) == null || ((Array)f.GetValue(script)).Length == 0))
                {
                    // Placeholders are shared by name, so PathPoints get the owner's name as a
                    // prefix to give each path its own points: an owner named BoneStick gets
                    // BoneStickPathPoints[0] and BoneStickPathPoints[1].
                    string prefix = f.Name == "PathPoints" ? owner.name : "";
                    int length;
                    // A field name missing from ArrayLengths gets length 0, i.e. an empty array
                    // with no placeholders.
                    ArrayLengths.TryGetValue(f.Name, out length);
                    Array items = Array.CreateInstance(element, length);
                    for (int i = 0; i < length; i++)
                    {
                        items.SetValue(Placeholder(prefix + f.Name + "[" + i + "]", element, owner), i);
                    }
                    f.SetValue(script, items);
                }
            }
        }
    }

    private static UnityEngine.Object Placeholder(string name, Type type, GameObject owner)
    {
        // The search is by name over the whole scene, so fields named alike on different scripts
        // share one object. An object kept out of the scene is never reused.
        GameObject o = Host.Objects.FirstOrDefault(x => x.name == name);
        if (o == null)
        {
            o = new GameObject(name);
            o.AddComponent<Animator>();
            o.AddComponent<Collider2D>();
            // Decorate runs before Fill, so any script it adds, such as FollowPath, has its own
            // fields filled right away.
            Decorate(o, owner);
            Fill(o);
        }
        if (type == typeof(GameObject))
        {
            return o;
        }
        Component c = o.GetComponent(type);
        if (c == null)
        {
            // When the shared object lacks the requested component, it is added and the object is
            // filled again to cover a script added this way.
            c = o.AddComponent(type);
            Fill(o);
        }
        return c;
    }

    /// <summary>What the scripts need of their scene beyond a plain placeholder.</summary>
    private static void Decorate(GameObject o, GameObject owner)
    {
        // The same name can mean different things in different levels, so most cases also check
        // the loaded build index.
        int level = Application.loadedLevel;
        if (o.name.StartsWith("BoneStick") && owner.name == "Player")
        {
            o.AddComponent<FollowPath>();
        }
        else if (o.name.Contains("PathPoints["))
        {
            // Point [0] lies at the owner and [1] lies 10 units to its right: an owner at (2,0,0)
            // gives points at (2,0,0) and (12,0,0).
            o.transform.position = owner.transform.position + Vector3.right * (o.name.EndsWith("[1]") ? 10f : 0f);
        }
        else if (o.name == "BackImage" && level == 9)
        {
            o.AddComponent<ImageFollowsCamera>();
        }
        else if (o.name == "BOSS" && level == 3)
        {
            o.layer = LayerMask.NameToLayer("BOSS");
            o.AddComponent<TrollKing>();
        }
        else if (o.name == "BossEnemy" && level == 5)
        {
            o.tag = "MainEnemy";
            o.AddComponent<AudioSource>();
            o.AddComponent<MainEnemy>();
        }
        else if (o.name.StartsWith("TrollWarlords[") && level == 7)
        {
            o.tag = "TrollWarlord";
            o.AddComponent<TrollWarlord>();
        }
    }
}
