/*
 * Builds the gear screen: four card tabs, tab buttons that keep exactly one tab visible, stat
 * panels for the current preset, and a 3D preview of that preset's gear. Selecting a preset
 * updates GearManager, notifies the server and refreshes both the preset panel and the tabs.
 * RefreshGearPreset destroys the old preview and calls SpawnGear, which loads prefabs either
 * synchronously from Resources or from asset bundles through nested callbacks. The loadingGear and
 * refreshAfterLoad flags serialize these loads, so a refresh that arrives during a bundle load is
 * replayed once after it ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using Com.Dorvoro.Mango.Pvp.Messages;

public class GearScreenView : ViewBase<GearScreenConnector>, IMainScreenElement {
	/// <summary>
	/// Index into both connector.tabs and connector.tabButtons of the one visible tab; starts at 0.
	/// </summary>
	private int currentTab;
	/// <summary>
	/// Preview instances of the first and third gear; the second gear is parented under a reel
	/// mount (bundle path) or attached by PlayerWeaponAttacher (local path), so it has no field.
	/// </summary>
	private GameObject spawnedGear1GameObject, spawnedGear3GameObject;
	/// <summary>
	/// True from SpawnGear's start until the load's last instantiate; while set, RefreshGearPreset
	/// leaves the preview objects in place.
	/// </summary>
	private bool loadingGear;
	/// <summary>
	/// Set when a refresh arrives during a load; the bundle chain's final callback clears it and
	/// calls RefreshGearPreset once.
	/// </summary>
	private bool refreshAfterLoad;
	/// <summary>
	/// Guards the one-time coroutine started in IsVisible.
	/// </summary>
	private bool isInitialized;

	public GearScreenView(Transform parent) : base("GUI/MainScreen/Gear", parent, ESortLayer.MAIN) {
		Visible = false;

		// Tabs 0 and 1 are grouped by categories, tab 2 is a flat list, and tab 3 joins the three
		// gear lists in order 1, 2, 3.
		connector.tabs[0].GetComponent<GearCardsTab>().FillWithCategories(ModelMapper.GetListOfGear1Model);
		connector.tabs[1].GetComponent<GearCardsTab>().FillWithCategories(ModelMapper.GetListOfGear2Model);
		connector.tabs[2].GetComponent<GearCardsTab>().FillWithoutCategories(ModelMapper.GetListOfGear3Model, "gear_gear3");
		List<GearModel> gearModels = new List<GearModel>();
		gearModels.AddRange(ModelMapper.GetListOfGear1Model);
		gearModels.AddRange(ModelMapper.GetListOfGear2Model);
		gearModels.AddRange(ModelMapper.GetListOfGear3Model);
		connector.tabs[3].GetComponent<GearCardsTab>().FillWithoutCategories(gearModels, "gear_all");

		RefreshTab();
		for (int i = 0; i < connector.tabButtons.Length; i++) {
			// Copied per iteration so each listener captures its own tab index instead of the loop
			// variable's final value.
			int index = i;
			Button button = connector.tabButtons[i];
			button.onClick.AddListener(() => {
				currentTab = index;
				RefreshTab();
			});
		}

		// Matches the camera aspect to the preview image, e.g. a 400 by 300 rect gives 1.333.
		connector.gearCamera.aspect = connector.gearImage.rect.width / connector.gearImage.rect.height;

		// SelectPreset already refreshes the preset and tab; with asset bundles the following
		// RefreshGearPreset lands during the running load and is replayed when it ends.
		SelectPreset(Singleton<GearManager>.Get.CurrentPreset.Index);
		RefreshGearPreset();
		connector.presetsButtonsContent.SetActive(GlobalManager.instance.features.GearPresets);
	}

	public bool IsVisible {
		set {
			// Normalized vertical position 1 is the top, so every show or hide scrolls the list
			// back to the top.
			connector.GetComponentInChildren<ScrollRectEx>().verticalNormalizedPosition = 1;
			Visible = value;

			// Only the first time the view becomes visible does the coroutine run.
			if (value && !isInitialized) {
				isInitialized = true;
				connector.StartCoroutine(Delay());
			}
		}
	}

	public void Update() {
	}

	private IEnumerator Delay() {
		// Resumes on the next frame before the tab buttons switch to animation transitions.
		yield return null;
		foreach (Button button in connector.tabButtons) {
			button.transition = Selectable.Transition.Animation;
		}
	}

	public void OnGearPresetChange() {
		RefreshGearPreset();
	}

	/// <summary>
	/// Updates all four tabs, not only the visible one, so hidden tabs are current when switched
	/// to.
	/// </summary>
	public void OnGearChange() {
		connector.tabs[0].GetComponent<GearCardsTab>().UpdateContent(GearManagerMapper.Gear1Kind);
		connector.tabs[1].GetComponent<GearCardsTab>().UpdateContent(GearManagerMapper.Gear2Kind);
		connector.tabs[2].GetComponent<GearCardsTab>().UpdateContent(GearManagerMapper.Gear3Kind);
		connector.tabs[3].GetComponent<GearCardsTab>().UpdateContent("all");

		RefreshGearPreset();
	}

	public void SelectPreset(int index) {
		// Deselects the old preset's button, stores the new index, then selects the button through
		// CurrentPreset.Index; index must be valid for selectPresetButtons.
		connector.selectPresetButtons[Singleton<GearManager>.Get.CurrentPreset.Index].SetSelected(false);
		Singleton<GearManager>.Get.CurrentPresetIndex = index;
		connector.selectPresetButtons[Singleton<GearManager>.Get.CurrentPreset.Index].SetSelected(true);
		SelectPresetNotification notification = new SelectPresetNotification();
		notification.Index = index;
		Singleton<ConnectionHandler>.Get.SendNotification(notification, true);

		RefreshGearPreset();
		RefreshTab();
	}

	public void RefreshGearPreset() {
		GearPreset currentPreset = Singleton<GearManager>.Get.CurrentPreset;

		// Destroy the old preview objects before spawning new ones; a running load keeps its own.
		if (!loadingGear) {
			UnityEngine.Object.Destroy(spawnedGear1GameObject);
			UnityEngine.Object.Destroy(spawnedGear3GameObject);
			spawnedGear1GameObject = null;
			spawnedGear3GameObject = null;
		}

		SpawnGear(currentPreset);

		// Each piece is found by the preset's gear id, then the owned piece by model id; the
		// preset's gear must be present in ownedPieces, which is indexed directly.
		GearModel gear1Model = Singleton<Model>.Get.gear[PresetMapper.Gear1(currentPreset)];
		GearPiece gear1 = Singleton<GearManager>.Get.ownedPieces[gear1Model.id];

		GearModel gear2Model = Singleton<Model>.Get.gear[PresetMapper.Gear2(currentPreset)];
		GearPiece gear2 = Singleton<GearManager>.Get.ownedPieces[gear2Model.id];

		GearModel gear3Model = Singleton<Model>.Get.gear[PresetMapper.Gear3(currentPreset)];
		GearPiece gear3 = Singleton<GearManager>.Get.ownedPieces[gear3Model.id];

		connector.gear1Stats.Fill(gear1);
		connector.gear2Stats.Fill(gear2);
		connector.gear3Stats.Fill(gear3);

		// Bonus values are filled only while the combo is active; otherwise each panel is set to
		// its no-bonus state.
		if (Singleton<GearManager>.Get.IsComboActivated) {
			connector.gear1Stats.FillBonus(gear1, GearManagerMapper.Gear1Kind);
			connector.gear2Stats.FillBonus(gear2, GearManagerMapper.Gear2Kind);
			connector.gear3Stats.FillBonus(gear3, GearManagerMapper.Gear3Kind);
		} else {
			connector.gear1Stats.FillNoBonus();
			connector.gear2Stats.FillNoBonus();
			connector.gear3Stats.FillNoBonus();
		}

		// This method runs on every preset or gear change; clearing first keeps each button from
		// stacking another OpenGearInfo handler per refresh.
		connector.gear1Stats.button.onClick.RemoveAllListeners();
		connector.gear2Stats.button.onClick.RemoveAllListeners();
		connector.gear3Stats.button.onClick.RemoveAllListeners();

		connector.gear1Stats.button.onClick.AddListener(() => OpenGearInfo(gear1Model.id));
		connector.gear2Stats.button.onClick.AddListener(() => OpenGearInfo(gear2Model.id));
		connector.gear3Stats.button.onClick.AddListener(() => OpenGearInfo(gear3Model.id));
	}

	/// <summary>
	/// Skips while a load is running; a refresh during an asset bundle load runs again once the
	/// load ends.
	/// </summary>
	private void SpawnGear(GearPreset currentPreset) {
		if (loadingGear) {
			refreshAfterLoad = true;
			return;
		}

		// The local path clears this flag before returning, the bundle path only in its innermost
		// callback.
		loadingGear = true;

		if (GlobalManager.instance.features.AssetBundles) {
			LoadPrefabFromAssetBundle();
		} else {
			LoadPrefabFromLocal();
		}
	}

	private void OpenGearInfo(int gearId) {
		Singleton<WindowManager>.Get.Push<GearInfoWindow>().Start(gearId, false, 0);
	}

	private void RefreshTab() {
		// Activates only the tab at currentTab and deactivates the rest.
		for (int i = 0; i < connector.tabs.Length; i++) {
			connector.tabs[i].SetActive(i == currentTab);
		}

		// Each tab refreshes with its gear kind; tab 3 uses the key "all", as in OnGearChange.
		if (currentTab == 0) { // gear 1
			connector.tabs[currentTab].GetComponent<GearCardsTab>().UpdateContent(GearManagerMapper.Gear1Kind);
		} else if (currentTab == 1) {
			connector.tabs[currentTab].GetComponent<GearCardsTab>().UpdateContent(GearManagerMapper.Gear2Kind);
		} else if (currentTab == 2) {
			connector.tabs[currentTab].GetComponent<GearCardsTab>().UpdateContent(GearManagerMapper.Gear3Kind);
		} else if (currentTab == 3) {
			connector.tabs[currentTab].GetComponent<GearCardsTab>().UpdateContent("all");
		}

		// Recolor tab buttons
		foreach (Button button in connector.tabButtons) {
			button.GetComponentInChildren<Image>().sprite = connector.unselectedTabImage;
			button.interactable = true;
		}

		// The selected tab's button gets the selected sprite and is made non-interactable, so
		// clicking it again does nothing.
		connector.tabButtons[currentTab].GetComponentInChildren<Image>().sprite = connector.selectedTabImage;
		connector.tabButtons[currentTab].interactable = false;

		// Refresh content size
		LayoutRebuilder.ForceRebuildLayoutImmediate(connector.tabs[currentTab].GetComponent<RectTransform>());
	}


	/// <summary>
	/// Loads gear 1, then gear 2, then gear 3 through nested callbacks; gear 2 is placed under the
	/// reel mount child of gear1Parent chosen by its type's lockit.
	/// </summary>
	private void LoadPrefabFromAssetBundle() { //Loading form AssetBundle
		GearModel gear1Model = ModelMapper.CurrentGear1;
		GearModel gear2Model = ModelMapper.CurrentGear2;
		GearModel gear3Model = ModelMapper.CurrentGear3;

		AssetBundles.AssetBundleManager.GetAsset<GameObject>(gear1Model.model, gear1Model.model, (rodPrefab) => {
			spawnedGear1GameObject = UnityEngine.Object.Instantiate(rodPrefab, connector.gear1Parent.transform, false);
			// The Straight trigger fires only if the view is visible when the prefab arrives.
			if (Visible) {
				spawnedGear1GameObject.GetComponent<Animator>().SetTrigger("Straight");
			}

			AssetBundles.AssetBundleManager.GetAsset<GameObject>(gear2Model.model, gear2Model.model, (reelPrefab) => {
				GearTypeModel gearType = Singleton<Model>.Get.gearTypes[gear2Model.type];

				// A lockit other than Baitcasting, Flyfishing or Spinning places no reel; reel
				// instances are not kept in a field.
				if (gearType.lockit == "Baitcasting") {
					UnityEngine.Object.Instantiate(reelPrefab, connector.gear1Parent.GetChildRecursively("Reel_Start_Baitcasting").transform, false);
				}

				if (gearType.lockit == "Flyfishing") {
					UnityEngine.Object.Instantiate(reelPrefab, connector.gear1Parent.GetChildRecursively("Reel_Start_Flyfishing").transform, false);
				}

				if (gearType.lockit == "Spinning") {
					UnityEngine.Object.Instantiate(reelPrefab, connector.gear1Parent.GetChildRecursively("Reel_Start_Spinning").transform, false);
				}

				AssetBundles.AssetBundleManager.GetAsset<GameObject>(gear3Model.model, gear3Model.model, (gear3Prefab) => {
					spawnedGear3GameObject = UnityEngine.Object.Instantiate(gear3Prefab, connector.gear3Parent.transform, false);
					// Layers are set only here, after gear 3 exists, so gear 1 keeps its prefab
					// layer until the chain finishes.
					spawnedGear1GameObject.SetLayerRecursively(LayerMask.NameToLayer(connector.gearLayer));
					spawnedGear3GameObject.SetLayerRecursively(LayerMask.NameToLayer(connector.gearLayer));
					loadingGear = false;
					if (refreshAfterLoad) {
						refreshAfterLoad = false;
						RefreshGearPreset();
					}
				});
			});
		});
	}

	/// <summary>
	/// Synchronous path: gear 1 and gear 3 are loaded and instantiated, and gears 2 and 3 are
	/// attached to gear 1 by PlayerWeaponAttacher.
	/// </summary>
	private void LoadPrefabFromLocal() {
		GearModel gearModel1 = ModelMapper.CurrentGear1;
		GearModel gearModel2 = ModelMapper.CurrentGear2;
		GearModel gearModel3 = ModelMapper.CurrentGear3;
		GameObject prefab1 = UnityEngine.Resources.Load<GameObject>(gearModel1.model);
		spawnedGear1GameObject = UnityEngine.Object.Instantiate(prefab1, connector.gear1Parent.transform, false);
		GameObject prefab3 = UnityEngine.Resources.Load<GameObject>(gearModel3.model);
		spawnedGear3GameObject = UnityEngine.Object.Instantiate(prefab3, connector.gear3Parent.transform, false);

		spawnedGear1GameObject.GetComponent<PlayerWeaponAttacher>().SetGearAttachments(gearModel2, gearModel3);
		// The arrow mesh, the animator and the arm_FPS_LP child of the gear 1 instance are turned
		// off.
		spawnedGear1GameObject.GetComponent<PlayerWeaponAttacher>().arrowMeshRenderer.enabled = false;
		spawnedGear1GameObject.GetComponentInChildren<Animator>().enabled = false;
		spawnedGear1GameObject.transform.FindChildRecursively("arm_FPS_LP").gameObject.SetActive(false);
		spawnedGear1GameObject.SetLayerRecursively(LayerMask.NameToLayer(connector.gearLayer));

		spawnedGear3GameObject.SetLayerRecursively(LayerMask.NameToLayer(connector.gearLayer));

		// Cleared within the same call, so on this path loadingGear never spans a frame.
		loadingGear = false;
	}
}
