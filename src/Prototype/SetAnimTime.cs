/*
 * On start, gives the named clip layer 10, clamps it at its end and enables it at full weight, so
 * it holds its pose over clips on lower layers.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/SetAnimTime")]
	public class SetAnimTime : MonoBehaviour
	{
		[SerializeField] private float normalizedTime;
		[SerializeField] private string animName = "MouthOpen";
		
		private AnimationState anim;
		
		private void Start()
		{
			anim = animation[animName];
			anim.layer = 10;
			anim.wrapMode = WrapMode.ClampForever;
			anim.enabled = true;
			anim.weight = 1;
		}
		
		private void Update()
		{

		}
	}
}
