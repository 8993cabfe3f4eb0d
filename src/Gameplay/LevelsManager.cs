/*
 * Reads every level config once, when the singleton is built, and attaches each level's music clip
 * so callers need not load it. GetCurrentLevelConfig then finds a level by its scene bundle name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Gameplay {
    /// <summary>
    /// Level settings by room id, read from StreamingAssets/levels.json, which ships with the game.
    /// </summary>
    public class LevelsManager : BetterSingleton<LevelsManager> {
        public Dictionary<int, LevelConfig> levels;

        public LevelsManager() {
            string json = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "levels.json"));
            levels = JsonConvert.DeserializeObject<Dictionary<int, LevelConfig>>(json);
            foreach (LevelConfig level in levels.Values) {
                level.musicClip = Resources.Load<AudioClip>(level.music);
            }
        }

        public LevelConfig GetCurrentLevelConfig(string sceneBundle) {
            // First throws when no level uses that bundle; if several do, the first one enumerated
            // is returned.
            return levels.Values.First(level => level.sceneBundle == sceneBundle);
        }
    }
}
