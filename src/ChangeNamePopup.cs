using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Asks the server for a new player name. A blank name, or one the server refuses, shows as
/// invalid.
/// </summary>
public class ChangeNamePopup : AWindow<ChangeNamePopupConnector> {
	public ChangeNamePopup() : base("GUI/MainScreen/ChangeNamePopup", ESortLayer.POPUP) {
		isFullScreen = false;
	}

	public void Start() {
		connector.input.onValueChanged.AddListener(name => ShowValid(!string.IsNullOrWhiteSpace(name)));
		connector.confirmButton.onClick.AddListener(OnConfirm);
		connector.closeButton.onClick.AddListener(Close);
	}

	private void OnConfirm() {
		ChangeNameRequest request = new ChangeNameRequest();
		request.NewName = connector.input.text;
		Singleton<ConnectionHandler>.Get.SendRequest<ChangeNameResponse>(request, response => OnChangeNameResponse(response, request.NewName));
	}

	/// <summary>
	/// An accepted name becomes the player's and uses up one change.
	/// </summary>
	private void OnChangeNameResponse(ChangeNameResponse msg, string newName) {
		if (!msg.IsNameValid || msg.IsNameExisting) {
			ShowValid(false);
			return;
		}
		Singleton<Player>.Get.playerName = newName;
		Singleton<Player>.Get.changeNameLeft--;
		Close();
	}

	private void ShowValid(bool valid) {
		connector.textFieldBackground.sprite = valid ? connector.validNameSprite : connector.invalidSprite;
		connector.nameText.color = valid ? connector.validColor : connector.invalidColor;
		connector.invalidNameText.gameObject.SetActive(!valid);
	}

	private void Close() {
		Singleton<WindowManager>.Get.Pop<ChangeNamePopup>();
	}

	public override void OnFinish() {
	}

	public override void OnFreeze() {
	}

	public override void OnUnfreeze() {
	}

	public override void Update() {
	}
}
