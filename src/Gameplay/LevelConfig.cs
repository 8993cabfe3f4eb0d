using UnityEngine;

namespace Gameplay {
    /// <summary>
    /// Settings of one room's level: wind 0 means no wind; music is the Resources path of musicClip.
    /// </summary>
    public class LevelConfig {
        public string sceneBundle;
        public float wind;
        public string music;
        public AudioClip musicClip;
    }
}
