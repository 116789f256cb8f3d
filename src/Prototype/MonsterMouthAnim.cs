/*
 * Opens and closes the monster's mouth endlessly, waiting mouthTimings[i].a before each open and
 * .b before each close, then moving to the next pair and wrapping to the first.
 */
using UnityEngine;
using System.Collections;

namespace Goon.Prototype
{
	public class MonsterMouthAnim : MonoBehaviour
	{
		[SerializeField] private ValuePair[] mouthTimings;
		[SerializeField] private Transform mixingTransform;

		private AnimationState anim;
		private int pairIndex;

		private void Awake()
		{
			anim = animation["MouthOpen"];
			pairIndex = 0;
		}

		private void Start()
		{
			// Layer 2 and the mixing transform let the mouth clip play over lower-layer clips
			// while moving only the transforms under mixingTransform.
			anim.layer = 2;
			anim.AddMixingTransform(mixingTransform);
			StartCoroutine(OpenMouth());
		}
		
		private IEnumerator OpenMouth()
		{
			// An empty mouthTimings array throws here on the first wait.
			yield return new WaitForSeconds(mouthTimings[pairIndex].a);
			
			animation["MouthOpen"].speed = 1;
			animation["MouthOpen"].time = 0;
			animation.CrossFade("MouthOpen");

			StartCoroutine(CloseMouth());
		}
		
		private IEnumerator CloseMouth()
		{
			yield return new WaitForSeconds(mouthTimings[pairIndex].b);
			
			// Closing plays the same clip backwards from its end.
			animation["MouthOpen"].speed = -1;
			animation["MouthOpen"].time = animation["MouthOpen"].length;
			animation.CrossFade("MouthOpen");

			pairIndex++;
			if (pairIndex >= mouthTimings.Length) pairIndex = 0;

			StartCoroutine(OpenMouth());
		}
	}
}
