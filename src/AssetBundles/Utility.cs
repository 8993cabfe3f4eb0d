namespace AssetBundles
{
	public static class Utility
	{
		public const string AssetBundlesOutputPath = "AssetBundles";

		/// <summary>
		/// The bundles shipped in the streaming assets are the Android build.
		/// </summary>
		public static string GetPlatformName()
		{
			return "Android";
		}
	}
}
