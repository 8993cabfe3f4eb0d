// Stand-in for Unity's Android JNI bridge, IMGUI GUILayout, scene management and assertions on a desktop process.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>A Java object stand-in: UnityPlayer.currentActivity and its files directory, a real folder.</summary>
    public class AndroidJavaObject : IDisposable
    {
        private string file;

        public FieldType GetStatic<FieldType>(string fieldName) =>
            fieldName == "currentActivity" ? (FieldType)(object)new AndroidJavaObject() : default(FieldType);

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "getFilesDir":
                    string dir = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "files")).FullName;
                    return (ReturnType)(object)new AndroidJavaObject { file = dir };
                case "getAbsolutePath":
                    return (ReturnType)(object)file;
                default:
                    return default(ReturnType);
            }
        }

        public void Dispose() { }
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
        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(active);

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
        public static void IsTrue(bool condition) { if (!condition) Debug.LogError("Assertion failed"); }
    }
}
