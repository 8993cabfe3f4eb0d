/*
 * Pairs a loaded AssetBundle with a reference count that starts at one, and on unload releases the
 * bundle, then notifies subscribers.
 */
using System;
using UnityEngine;

namespace AssetBundles {
    public class LoadedAssetBundle {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;

        public LoadedAssetBundle(AssetBundle assetBundle) {
            m_AssetBundle = assetBundle;
            m_ReferencedCount = 1;
        }

        internal event Action unload;

        internal void OnUnload() {
            // Passing false unloads the bundle but leaves assets already loaded from it in memory.
            m_AssetBundle.Unload(false);

            if(unload != null)
                unload();
        }
    }
}
