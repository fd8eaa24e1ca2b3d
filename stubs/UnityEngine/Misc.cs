// Stand-in of the Unity engine, written for this project from what its scripts call; not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Host.Now; } }
        public static float deltaTime { get { return Host.FrameTime; } }
        /// <summary>
        /// Gives the frame time, the same value as deltaTime, unlike Unity, where the fixed step is
        /// a setting of its own, apart from the frame time.
        /// </summary>
        public static float fixedDeltaTime { get { return Host.FrameTime; } }
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        W = 119
    }

    /// <summary>One state, set by the host: a down or up lasts one frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();
        internal static readonly HashSet<string> up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName)
        {
            // An unknown name just gives false here; Unity throws for a button that is not set up
            // in its input settings.
            return down.Contains(buttonName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key.ToString());
        }
    }

    public struct LayerMask
    {
        private static readonly string[] names =
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "GROUND", "FABSTOP",
            "SCARECROW", "KEY", "BOSS", "TRAPS", "Destroyer", "BoneStickLeft", "BoneStick1", "BoneStick2",
            "BoneStick3", "BoneStick4"
        };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Length ? names[layer] ?? "" : "";
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Host.RequestLoad(index);
        }

        public static void LoadLevelAsync(int index)
        {
            Host.RequestLoad(index);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
    }
}
