using System;
using UnityEngine;
using GooglePlayGames;
using Com.Dorvoro.Roommultiplayer.Messages;

/// <summary>
/// Links the Google Play Games account to the game account. When the server reports that the social
/// account already belongs to another game account, the conflict callback decides.
/// </summary>
public class SocialManager : Singleton<SocialManager>
{
    private Action<LinkedAccountInfoResponse> onAccountConflict;
    private LinkedAccountInfoResponse linkedAccountInfo;
    private bool conflictPending;

    /// <summary>
    /// A conflict found before Init is asked about again, so that it is reported once the caller is up.
    /// </summary>
    public void Init(Action<LinkedAccountInfoResponse> onAccountConflict)
    {
        this.onAccountConflict = onAccountConflict;
        if (conflictPending)
        {
            conflictPending = false;
            AuthenticateSocial(true, true);
        }
    }

    /// <summary>
    /// Signs in to Google Play Games (without its UI when silent); with connect the server is then
    /// asked which game account the social account belongs to.
    /// </summary>
    public void AuthenticateSocial(bool silent, bool connect)
    {
        PlayGamesPlatform.Instance.Authenticate(success =>
        {
            if (!success || !connect)
            {
                return;
            }
            GpgLinkedAccountInfoRequest request = new GpgLinkedAccountInfoRequest
            {
                AuthCode = PlayGamesPlatform.Instance.GetServerAuthCode(),
                GpgsId = PlayGamesPlatform.Instance.GetUserId()
            };
            Singleton<ConnectionHandler>.Get.SendRequest<LinkedAccountInfoResponse>(request, OnLinkedAccountInfo);
        }, silent);
    }

    /// <summary>
    /// Links the social account to the current game account.
    /// </summary>
    public void DoConnectSocial()
    {
        if (linkedAccountInfo == null)
        {
            return;
        }
        Singleton<ConnectionHandler>.Get.SendNotification(new AccountLinkRequest
        {
            SocialId = linkedAccountInfo.SocialId,
            Signature = linkedAccountInfo.Signature,
            AuthId = PlayerPrefs.GetString(Constants.AUTH_ID)
        });
    }

    /// <summary>
    /// A social account without a game account is linked to this one; one of another game account is
    /// a conflict.
    /// </summary>
    private void OnLinkedAccountInfo(LinkedAccountInfoResponse response)
    {
        linkedAccountInfo = response;
        if (string.IsNullOrEmpty(response.AuthId))
        {
            DoConnectSocial();
        }
        else if (response.AuthId == PlayerPrefs.GetString(Constants.AUTH_ID))
        {
            return;
        }
        else if (onAccountConflict != null)
        {
            onAccountConflict(response);
        }
        else
        {
            conflictPending = true;
        }
    }
}
