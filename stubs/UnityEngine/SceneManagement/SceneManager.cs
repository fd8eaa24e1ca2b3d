// Stand-in of the Unity engine, written for this project from what its scripts call; not the engine's code.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host carries the load out at the end of the frame.</summary>
        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Host.RequestLoad(sceneBuildIndex);
        }
    }
}
