/*
 * Serializable holder of two floats that Unity can save inside other components.
 */
using System;

namespace Goon
{
	[Serializable]
	public class ValuePair
	{
		#region Fields / Properties
		public float a;

		public float b;
		#endregion
	}
}
