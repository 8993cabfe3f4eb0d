/// <summary>
/// PlayerPrefs keys.
/// </summary>
public static class Constants
{
    public const string AUTH_ID = "AuthId";
    public const string GDPR_SEEN = "GdprSeen";
}
