/*
 * Logs, every frame, the length of the Animator state currently playing on the chosen layer.
 */
using UnityEngine;

namespace Goon.Prototype
{
	public class TestAnimationLength : GoonBehaviour 
	{
		[InitComponent] private Animator animator;
		[SerializeField] private int layer;

		private void Update()
		{
			Debug.Log(animator.GetCurrentAnimatorStateInfo(layer).length);
		}
	}
}
