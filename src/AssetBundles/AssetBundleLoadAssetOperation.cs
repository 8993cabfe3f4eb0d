/*
 * Abstract load operation that returns a typed asset and reports its progress.
 */
using UnityEngine;

namespace AssetBundles
{
	public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
	{
		public abstract T GetAsset<T>() where T : UnityEngine.Object;
		public abstract float GetProgress();
	}
}
