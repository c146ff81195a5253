// Stand-in for UnityEngine.SceneManagement.SceneManager: the start builds the one scene itself, so no other
// scene is in the build; loading one logs Unity's error for a scene missing from the build and changes nothing.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string p_name, LoadSceneMode p_mode = LoadSceneMode.Single)
        {
            Debug.LogError("Scene '" + p_name + "' (" + p_mode + ") couldn't be loaded because it has not been added to the build settings.");
        }
    }
}
