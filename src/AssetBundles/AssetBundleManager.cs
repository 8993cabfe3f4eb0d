using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Loads asset bundles from the streaming assets, keeps each loaded bundle with a reference
	/// count, and loads their assets asynchronously through coroutines on the GlobalManager.
	/// </summary>
	public static class AssetBundleManager
	{
		private static string sourceDirectory;
		private static Dictionary<string, LoadedAssetBundle> loadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();

		public static void SetSourceAssetBundleDirectory(string relativePath)
		{
			sourceDirectory = Application.streamingAssetsPath + relativePath;
		}

		/// <summary>
		/// Unloads what an earlier start left loaded, e.g. before the scene was reloaded.
		/// </summary>
		public static void Initialize()
		{
			foreach (var bundle in loadedAssetBundles.Values)
			{
				bundle.OnUnload();
			}
			loadedAssetBundles.Clear();
		}

		/// <summary>
		/// The callback gets the asset a frame or more later, and does not run when the load fails.
		/// </summary>
		public static void GetAsset<T>(string assetBundleName, string assetName, Action<T> onLoaded) where T : UnityEngine.Object
		{
			var operation = LoadAssetAsync(assetBundleName, assetName, typeof(T));
			GlobalManager.instance.StartCoroutine(WaitForAsset(operation, onLoaded));
		}

		public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
		{
			var operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type, LoadAssetBundle(assetBundleName));
			GlobalManager.instance.StartCoroutine(Run(operation));
			return operation;
		}

		/// <summary>
		/// A bundle loaded already only gains a reference; null when the bundle does not exist.
		/// </summary>
		public static LoadedAssetBundle LoadAssetBundle(string assetBundleName)
		{
			LoadedAssetBundle bundle;
			if (loadedAssetBundles.TryGetValue(assetBundleName, out bundle))
			{
				bundle.m_ReferencedCount++;
				return bundle;
			}

			var assetBundle = AssetBundle.LoadFromFile(sourceDirectory + assetBundleName);
			if (assetBundle == null)
			{
				Debug.LogError("No asset bundle " + assetBundleName + " in " + sourceDirectory);
				return null;
			}

			bundle = new LoadedAssetBundle(assetBundle);
			loadedAssetBundles[assetBundleName] = bundle;
			return bundle;
		}

		/// <summary>
		/// Drops one reference; the last one unloads the bundle.
		/// </summary>
		public static void UnloadAssetBundle(string assetBundleName)
		{
			LoadedAssetBundle bundle;
			if (loadedAssetBundles.TryGetValue(assetBundleName, out bundle) && --bundle.m_ReferencedCount == 0)
			{
				bundle.OnUnload();
				loadedAssetBundles.Remove(assetBundleName);
			}
		}

		private static IEnumerator Run(AssetBundleLoadAssetOperationFull operation)
		{
			yield return null;
			operation.Update();
		}

		private static IEnumerator WaitForAsset<T>(AssetBundleLoadAssetOperation operation, Action<T> onLoaded) where T : UnityEngine.Object
		{
			while (!operation.IsDone())
			{
				yield return null;
			}
			T asset = operation.GetAsset<T>();
			if (asset != null)
			{
				onLoaded(asset);
			}
		}
	}
}
