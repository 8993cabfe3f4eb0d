// Stands in for the Facebook Unity SDK's FB API: a sign-in service that answers "not logged in" unless a test gives it an account.
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    /// <summary>
    /// Every call answers through its callback, at once: with an error result, or once logged in to a
    /// test's account, the login and that account's friends; a picture query gets a blank picture.
    /// </summary>
    public static class FB
    {
        private static string account;
        private static string[] friends;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>Stand-in only: the account the next login signs into, with its friends' ids; a log out forgets it.</summary>
        public static void SetAccount(string userId, params string[] friendIds)
        {
            account = userId;
            friends = friendIds;
        }

        public static void Init()
        {
            IsInitialized = true;
        }

        /// <summary>Without a test's account the login fails.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = account == null ? null : new AccessToken { UserId = account };
            callback(new ResultStandIn(account == null ? null : "{}"));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            account = null;
        }

        /// <summary>Answers a picture query, else the friends query: the test's account's friends.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            if (query.EndsWith("/picture"))
                callback(new ResultStandIn("{}") { Texture = new UnityEngine.Texture2D(50, 50) });
            else
                callback(new ResultStandIn(IsLoggedIn ? "{\"data\":[" + string.Join(",", friends.Select(id => "{\"id\":\"" + id + "\"}")) + "]}" : null));
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback(new ResultStandIn());
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
            {
                callback(new ResultStandIn());
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
            {
                callback(new ResultStandIn());
            }
        }

        public static class Canvas
        {
            public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax,
                string requestId, string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback)
            {
                callback(new ResultStandIn());
            }
        }
    }

    public static class Constants
    {
        /// <summary>False: the stand-in runs on a desktop .NET player.</summary>
        public static bool IsMobile
        {
            get { return false; }
        }
    }

    public class AccessToken
    {
        /// <summary>Null while nobody is logged in.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
    }
}
