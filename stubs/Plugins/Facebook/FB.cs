// Stands in for the Facebook Unity SDK's FB API: a sign-in service that always answers "not logged in".
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void InitDelegate();

    public enum HttpMethod { GET, POST, DELETE }

    /// <summary>
    /// Every call answers through its callback, at once, with an error result; nobody is ever logged in.
    /// </summary>
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>The login is cancelled: there is no Facebook account to sign in with.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            callback?.Invoke(new ResultStandIn(true));
        }

        public static void LogOut()
        {
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            callback?.Invoke(new ResultStandIn(false));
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
        /// <summary>Null: nobody is logged in.</summary>
        public static AccessToken CurrentAccessToken { get; private set; }

        public string UserId { get; private set; }
    }
}
