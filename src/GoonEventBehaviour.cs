// Own class of the game: a behaviour that raises OnEvent0 when its subclass's event happens.
namespace Goon
{
	public class GoonEventBehaviour : GoonBehaviour
	{
		/// <summary>
		/// Starts as an empty lambda so it can be raised with no listener.
		/// </summary>
		public System.Action OnEvent0 = () => { };
	}
}
