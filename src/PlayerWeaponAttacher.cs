using UnityEngine;

/// <summary>
/// On a gear 1 prefab: puts the reel on the mount point named for its gear type
/// ("Reel_Start_Baitcasting", ...); a missing mount gets nothing. The gear 3 model is spawned by
/// the caller.
/// </summary>
public class PlayerWeaponAttacher : MonoBehaviour {
	public MeshRenderer arrowMeshRenderer;

	public void SetGearAttachments(GearModel gear2, GearModel gear3) {
		Transform mount = transform.FindChildRecursively("Reel_Start_" + Singleton<Model>.Get.gearTypes[gear2.type].lockit);
		if (mount != null) {
			Instantiate(Resources.Load<GameObject>(gear2.model), mount, false);
		}
	}
}
