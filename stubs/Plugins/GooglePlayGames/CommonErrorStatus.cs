// Stands in for Google Play Games' native CommonErrorStatus enums.
namespace GooglePlayGames.Native.Cwrapper
{
    public static class CommonErrorStatus
    {
        public enum ResponseStatus
        {
            VALID = 1,
            ERROR_INTERNAL = -2,
        }
    }
}
