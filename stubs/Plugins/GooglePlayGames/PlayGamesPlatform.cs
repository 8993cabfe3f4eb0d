// Stands in for Google Play Games' PlayGamesPlatform: a sign-in service that signs the device's Google player in at once.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void Authenticate(Action<bool> callback, bool silent)
        {
            callback(true);
        }

        public string GetUserId()
        {
            return "g" + SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>The one-time code the game server trades for the player's identity.</summary>
        public string GetServerAuthCode()
        {
            return "code-" + GetUserId();
        }
    }
}
