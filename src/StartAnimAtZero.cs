/*
 * Starts the named clip frozen on its first frame by playing it at time zero with zero speed.
 */
using UnityEngine;

namespace Goon
{
	public class StartAnimAtZero : GoonBehaviour 
	{
		[SerializeField] private string clipName = string.Empty;

		private void Start()
		{
			animation[clipName].time = 0;
			animation[clipName].speed = 0;
			animation.Play(clipName);
		}
	}
}
