// Own class of the game: small math helpers.
namespace Goon
{
	public static class GoonMathf
	{
		public static float Sqr(float value)
		{
			return value * value;
		}
	}
}
