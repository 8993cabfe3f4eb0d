using System;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Loads one asset from a bundle already loaded for it, then releases the bundle; a missing
	/// bundle or asset gives a null asset.
	/// </summary>
	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		private string assetBundleName;
		private string assetName;
		private Type type;
		private LoadedAssetBundle bundle;
		private UnityEngine.Object asset;
		private bool done;

		public AssetBundleLoadAssetOperationFull(string assetBundleName, string assetName, Type type, LoadedAssetBundle bundle)
		{
			this.assetBundleName = assetBundleName;
			this.assetName = assetName;
			this.type = type;
			this.bundle = bundle;
		}

		public void Update()
		{
			if (bundle != null)
			{
				asset = bundle.m_AssetBundle.LoadAsset(assetName, type);
				if (asset == null)
				{
					Debug.LogError("No asset " + assetName + " in asset bundle " + assetBundleName);
				}
				AssetBundleManager.UnloadAssetBundle(assetBundleName);
			}

			done = true;
		}

		public override bool IsDone()
		{
			return done;
		}

		public override T GetAsset<T>()
		{
			return asset as T;
		}

		public override float GetProgress()
		{
			return done ? 1f : 0f;
		}
	}
}
