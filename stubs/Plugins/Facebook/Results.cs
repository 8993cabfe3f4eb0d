// Stands in for the Facebook Unity SDK's result interfaces and the results the stand-in gives.
namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        bool Cancelled { get; }

        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
    }

    public interface IAccessTokenRefreshResult : IResult
    {
    }

    public interface IAppLinkResult : IResult
    {
    }

    public interface IPayResult : IResult
    {
    }

    internal sealed class ResultStandIn : ILoginResult, IGraphResult, IAccessTokenRefreshResult, IAppLinkResult, IPayResult
    {
        /// <summary>With a raw result, a success; else cancelled or an error.</summary>
        internal ResultStandIn(bool cancelled, string raw = null)
        {
            Cancelled = cancelled;
            Error = cancelled || raw != null ? null : "Not logged in: Facebook is not available";
            RawResult = raw ?? (cancelled ? "{\"cancelled\":true}" : "{\"error\":\"" + Error + "\"}");
        }

        public string Error { get; private set; }

        public bool Cancelled { get; private set; }

        public string RawResult { get; private set; }

        public AccessToken AccessToken
        {
            get { return null; }
        }
    }
}
