// Own class of the game: marks a field that GoonBehaviour.Awake fills with the component of the field's type.
using System;

namespace Goon
{
	[AttributeUsage(AttributeTargets.Field)]
	public class InitComponentAttribute : Attribute
	{
	}
}
