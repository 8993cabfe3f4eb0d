// Stands in for BrarimexCommon's cross-promotion controller: an ad service that shows nothing but tracks its icon.
using System;
using UnityEngine;

namespace BrarimexCommon.Crosspromo
{
    public class CrosspromoController
    {
        public bool IsIconShown { get; private set; }

        /// <summary>"Shows" the promo icon on canvas at anchor; false when there is no canvas.</summary>
        public bool TryToShowIcon(Canvas canvas, Vector2 anchor, bool mirrored, string placement, Action onShown, Action onClicked, int sortingOrder)
        {
            return IsIconShown = canvas != null;
        }

        public void DisposeRunningInstance()
        {
            IsIconShown = false;
        }
    }
}
