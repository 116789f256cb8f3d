/*
 * An empty GoonBehaviour that adds nothing beyond its base class and menu entry.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/PopBody")]
	public class PopBody : GoonBehaviour 
	{

	}
}
