// Stands in for the Facebook Unity SDK's result interfaces and the results the stand-in gives.
namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
        UnityEngine.Texture2D Texture { get; }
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
        /// <summary>With a raw result, a success; else an error.</summary>
        internal ResultStandIn(string raw = null)
        {
            RawResult = raw;
            Error = raw == null ? "Not logged in: Facebook is not available" : null;
        }

        public string Error { get; private set; }

        public string RawResult { get; private set; }

        public UnityEngine.Texture2D Texture { get; internal set; }
    }
}
