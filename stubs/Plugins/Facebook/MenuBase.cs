// Stands in for the Facebook Unity SDK example scenes' MenuBase: an IMGUI menu that shows the last result.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        public string LastResponse { get; private set; } = string.Empty;

        protected abstract void GetGui();

        protected void OnGUI()
        {
            GetGui();
            GUILayout.Label(LastResponse);
        }

        protected bool Button(string label)
        {
            return GUILayout.Button(label);
        }

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }

        protected void HandleResult(IResult result)
        {
            LastResponse = string.IsNullOrEmpty(result.Error) ? "Success Response:\n" + result.RawResult : "Error Response:\n" + result.Error;
            Debug.Log(LastResponse);
        }
    }
}
