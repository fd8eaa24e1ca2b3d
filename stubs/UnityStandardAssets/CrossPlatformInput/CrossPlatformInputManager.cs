// Stand-in of Standard Assets' CrossPlatformInputManager, written for this project from what its scripts call;
// not that package's code. As in standalone mode, it reads the one input state that the host sets.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name)
        {
            float value;
            return Input.axes.TryGetValue(name, out value) ? value : 0f;
        }

        public static bool GetButton(string name)
        {
            return Input.held.Contains(name);
        }

        public static bool GetButtonDown(string name)
        {
            return Input.down.Contains(name);
        }

        public static bool GetButtonUp(string name)
        {
            return Input.up.Contains(name);
        }
    }
}
