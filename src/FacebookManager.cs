using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Facebook session: login, the player's id and friends.
/// </summary>
public class FacebookManager : Singleton<FacebookManager>
{
    public void Init()
    {
        if (!FB.IsInitialized)
        {
            FB.Init();
        }
    }

    public bool IsLoggedIn
    {
        get { return FB.IsLoggedIn; }
    }

    /// <summary>
    /// Empty when nobody is logged in.
    /// </summary>
    public string UserId
    {
        get { return IsLoggedIn ? AccessToken.CurrentAccessToken.UserId : string.Empty; }
    }

    public void LogOut()
    {
        FB.LogOut();
    }

    /// <summary>
    /// Logs in, tells the server the Facebook id and calls onConnected once it confirms; a cancelled
    /// login calls nothing.
    /// </summary>
    public void ConnectWithFacebook(Action onConnected)
    {
        FB.LogInWithReadPermissions(new[] { "public_profile", "user_friends" }, result =>
        {
            if (!IsLoggedIn)
            {
                return;
            }
            ConnectWithFacebookRequest request = new ConnectWithFacebookRequest { FacebookUserId = UserId };
            Singleton<ConnectionHandler>.Get.SendRequest<ConnectWithFacebookResponse>(request, response => onConnected());
        });
    }

    /// <summary>
    /// Ids of the friends who play, from the Graph API; nothing is delivered on an error.
    /// </summary>
    public void GetFriends(Action<IEnumerable<string>> onFriends)
    {
        FB.API("/me/friends", HttpMethod.GET, result =>
        {
            if (string.IsNullOrEmpty(result.Error))
            {
                onFriends(JObject.Parse(result.RawResult)["data"].Select(friend => (string)friend["id"]).ToList());
            }
        });
    }

    /// <summary>
    /// The player's picture from the Graph API, handed on as a sprite.
    /// </summary>
    public void GetAvatar(string facebookId, Action<string, Sprite> onAvatar)
    {
        FB.API("/" + facebookId + "/picture", HttpMethod.GET, result =>
            onAvatar(facebookId, Sprite.Create(result.Texture, new Rect(0, 0, result.Texture.width, result.Texture.height), new Vector2(0.5f, 0.5f))));
    }
}
