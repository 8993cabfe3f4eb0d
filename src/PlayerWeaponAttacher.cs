using UnityEngine;

/// <summary>
/// On a gear 1 prefab: puts the reel on the mount point named for its gear type
/// ("Reel_Start_Baitcasting", ...) and the gear 3 model on "Lure_Start". Missing mounts get nothing.
/// </summary>
public class PlayerWeaponAttacher : MonoBehaviour {
	public MeshRenderer arrowMeshRenderer;

	public void SetGearAttachments(GearModel gear2, GearModel gear3) {
		Attach(gear2, "Reel_Start_" + Singleton<Model>.Get.gearTypes[gear2.type].lockit);
		Attach(gear3, "Lure_Start");
	}

	private void Attach(GearModel gear, string mountName) {
		Transform mount = transform.FindChildRecursively(mountName);
		if (mount != null) {
			Instantiate(Resources.Load<GameObject>(gear.model), mount, false);
		}
	}
}
