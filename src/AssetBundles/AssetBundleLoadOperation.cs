namespace AssetBundles
{
	/// <summary>
	/// A load that finishes a frame or more after it starts.
	/// </summary>
	public abstract class AssetBundleLoadOperation
	{
		public abstract bool IsDone();
	}
}
