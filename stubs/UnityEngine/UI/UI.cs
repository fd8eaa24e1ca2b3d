// Stand-in of the Unity engine's UI, written for this project from what its scripts call; not the engine's code.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }
}
