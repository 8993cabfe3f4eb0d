/*
 * On start, replaces a Text's content with its localized string. The key is the trimmed id, or the
 * Text's own content if id is empty.
 */
using System;
using UnityEngine;

[AddComponentMenu("UI/Lockit", 1010), DisallowMultipleComponent,
    RequireComponent(typeof(UnityEngine.UI.Text)), ]
public class Lockit : MonoBehaviour {
    public string id;
    public bool upperCase;

    void Start() {
        var textObj = GetComponent<UnityEngine.UI.Text>();
        var content = L.Loc(string.IsNullOrEmpty(id) ? textObj.text : id.Trim());
        if(upperCase)
            content = content.ToUpper();
        textObj.text = content;
    }

}
