// A plain stand-in for Unity's UnityEngine.SceneManagement, written from what the game's scripts call:
// scenes are names, and a load makes its name the active one.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static string active = "";

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>
        /// The scene becomes active in the next frame
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName).progress = 0.9f;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation(sceneName);
            loading.Add(operation);
            return operation;
        }

        internal static void Advance()
        {
            foreach (AsyncOperation operation in loading.ToArray())
            {
                operation.Step();
                if (operation.isDone)
                {
                    loading.Remove(operation);
                }
            }
        }

        internal static void Reset()
        {
            loading.Clear();
            active = "";
        }
    }
}
