// Own class of the game: a behaviour whose Initialize runs once, on the first TryInitialize.
namespace Goon
{
	public abstract class GoonInitializeable : GoonBehaviour
	{
		private bool initialized;

		public void TryInitialize()
		{
			if (!initialized) {
				initialized = true;
				Initialize();
			}
		}

		protected abstract void Initialize();
	}
}
