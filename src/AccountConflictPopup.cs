/*
 * Shows a small popup with a localized text naming a player and two buttons. Each button runs its
 * caller-supplied action if one was given, then pops this popup from the window manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Com.Dorvoro.Roommultiplayer.Messages;

public class AccountConflictPopupConnector : MonoBehaviour {
	public Button yesButton;
	public Button noButton;
	public Text textInfo;
}

public class AccountConflictPopup : AWindow<AccountConflictPopupConnector> {
	public AccountConflictPopup() : base("GUI/Settings/AccountConflictPopup", ESortLayer.POPUP) {
		isFullScreen = false;
	}

	/// <summary>
	/// A null action is skipped, so either button still closes the popup when the caller passes
	/// nothing for it.
	/// </summary>
	public void Start(string playerName, Action yesBtnAction, Action noBtnAction) {
		connector.textInfo.text = L.Loc("account_conflict_text", "player", playerName);
		Singleton<WindowManager>.Get.SetBlendActivePop(false);
		connector.yesButton.onClick.AddListener(() => {
			if(yesBtnAction != null){
				yesBtnAction();
			}
			Singleton<WindowManager>.Get.Pop<AccountConflictPopup>();
		});
		connector.noButton.onClick.AddListener(() => {
			if(noBtnAction != null){
				noBtnAction();
			}
			Singleton<WindowManager>.Get.Pop<AccountConflictPopup>();
		});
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
