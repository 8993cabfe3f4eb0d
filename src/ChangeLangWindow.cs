/*
 * Builds a popup that lists each available language as a flag button. The current language's
 * button is disabled and gets the selected frame. Choosing another language stores it through L
 * and then asks the server to disconnect. Only when the reply arrives does it tear down the
 * connection, reload the active scene and dispose every registered singleton, so the game restarts
 * in the new language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Com.Dorvoro.Roommultiplayer.Messages;

public class ChangeLangConnector : MonoBehaviour
{
    public GridLayoutGroup grid;
    public Button closeBtn;
    public Sprite selectedLanguageSprite;
    public Sprite notSelectedLanguageSprite;
}

public class ChangeLangWindow : AWindow<ChangeLangConnector>
{
    public ChangeLangWindow() : base("GUI/Settings/ChangeLangPopup", ESortLayer.POPUP)
    {
        this.isFullScreen = false;
    }

    public void Start()
    {
        connector.closeBtn.onClick.AddListener(Close);
        var languages = Model.Get.availableLanguages;

        foreach(var language in languages) {
            var btn = PrefabManager.Get.CreatePrefab<LangButton>();
            btn.transform.SetParent(connector.grid.transform, false);
            btn.flag.sprite = GetFlag(language);
            btn.lang = language;
            var isLangSelected = L.Get.CurrentLang() == language;
            btn.button.interactable = !isLangSelected;
            btn.frame.sprite = isLangSelected ? connector.selectedLanguageSprite : connector.notSelectedLanguageSprite;
            // btn is declared inside the loop, so each listener captures its own button and reads
            // btn.lang when clicked.
            btn.button.onClick.AddListener(() => {
                L.Get.ChangeLang(btn.lang);
				// L keeps the language in a static field and in PlayerPrefs, so the choice
				// survives the singleton disposal and scene reload below.
				ConnectionHandler.Get.SendRequest<DisconnectResponse>(new Disconnect(), (DisconnectResponse resp) => {
	                ConnectionHandler.ClearAsyncCallbacks();
                    ConnectionHandler.Get.Dispose();
					SceneManager.LoadScene(SceneManager.GetActiveScene().name);
					AllSingletons.singletons.ForEach(s => s.Dispose ());
					AllSingletons.singletons.Clear();
				});
            });
        }
    }

    void Close()
    {
        WindowManager.Get.Pop();
    }

    public override void OnFinish()
    {
    }

    public override void OnFreeze()
    {
    }

    public override void OnUnfreeze()
    {
    }

    public override void Update()
    {
    }

    /// <summary>
    /// Loads the flag from Resources by using the language string as the file name, for example
    /// "fr" loads GUI/Settings/flags/fr; Resources.Load gives null if no such sprite exists.
    /// </summary>
    public static Sprite GetFlag(string lang)
    {
        return Resources.Load<Sprite>("GUI/Settings/flags/" + lang);
    }
}
