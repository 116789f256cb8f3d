// Own class of the game: the layer numbers that scripts tell objects apart by.
namespace Goon
{
	/// <summary>
	/// Layers 8 to 15 are the game's own: 9 sheep and 10 people (as the prototype uses), 11 spit,
	/// 12 ground, 13 water, 14 the monster's body.
	/// </summary>
	public static class LayerInfo
	{
		public const int sheep = 9;
		public const int people = 10;
		public const int spit = 11;
		public const int ground = 12;
		public const int water = 13;
		public const int monsterBody = 14;
	}
}
