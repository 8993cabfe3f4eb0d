using System.Collections;

namespace AssetBundles
{
	/// <summary>
	/// A load a coroutine can yield: it resumes once IsDone. Update advances the load and returns
	/// false when nothing is left to do.
	/// </summary>
	public abstract class AssetBundleLoadOperation : IEnumerator
	{
		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return !IsDone();
		}

		public void Reset()
		{
		}

		public abstract bool Update();

		public abstract bool IsDone();
	}
}
