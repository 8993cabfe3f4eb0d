// Stand-in for Unity's Android JNI bridge, IMGUI GUILayout, scene management and assertions on a desktop process.

namespace UnityEngine
{
    /// <summary>A Java object stand-in: UnityPlayer.currentActivity, whose files directory is the persistent data path.</summary>
    public class AndroidJavaObject
    {
        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject();

        /// <summary>getFilesDir gives the directory, and its getAbsolutePath the path.</summary>
        public ReturnType Call<ReturnType>(string methodName, params object[] args) =>
            (ReturnType)(methodName == "getFilesDir" ? this : (object)Application.persistentDataPath);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    public static class AndroidJNIHelper
    {
        public static bool debug { get; set; }
    }

    /// <summary>Immediate-mode GUI: draws nothing; a button reports a click asked for with Frames.Click.</summary>
    public class GUILayout
    {
        public static void Space(float pixels) { }
        public static void Label(string text) { }
        public static string TextField(string text) => text;
        public static bool Button(string text) => Frames.clicks.Remove(text);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>One scene; loading it (on the next frame) destroys what is not kept and raises Frames.SceneLoaded.</summary>
    public static class SceneManager
    {
        static string active = "Main";

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single) active = sceneName;
            return Frames.sceneLoad = new AsyncOperation { singleScene = mode == LoadSceneMode.Single };
        }
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
