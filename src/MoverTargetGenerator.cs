/*
 * Base for sources of mover target points; null means no target.
 */
using UnityEngine;

namespace Goon
{
	
	public abstract class MoverTargetGenerator : GoonBehaviour {
		public abstract Vector3? Next();
	}
}
