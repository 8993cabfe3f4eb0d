// Stands in for the Facebook Unity SDK's FB API: a sign-in service that answers "not logged in" unless a test gives it an account.
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void InitDelegate();

    public enum HttpMethod { GET, POST, DELETE }

    /// <summary>
    /// Every call answers through its callback, at once: with an error result, or once logged in to a
    /// test's account, the login and that account's friends.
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

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>Without a test's account the login is cancelled.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            AccessToken.CurrentAccessToken = account == null ? null : new AccessToken { UserId = account };
            callback?.Invoke(account == null ? new ResultStandIn(true) : new ResultStandIn(false, "{}"));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            account = null;
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            callback?.Invoke(IsLoggedIn && query == "/me/friends"
                ? new ResultStandIn(false, "{\"data\":[" + string.Join(",", friends.Select(id => "{\"id\":\"" + id + "\"}")) + "]}")
                : new ResultStandIn(false));
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback?.Invoke(new ResultStandIn(false));
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
            {
                callback?.Invoke(new ResultStandIn(false));
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
            {
                callback?.Invoke(new ResultStandIn(false));
            }
        }

        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null,
                string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
            {
                callback?.Invoke(new ResultStandIn(false));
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
