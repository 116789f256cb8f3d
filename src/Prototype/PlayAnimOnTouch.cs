/*
 * Opens the monster's mouth when tapped and closes it after period seconds, keeping the
 * sheep-eater collider a trigger only while the mouth is open. With cycle set, it also reopens by
 * itself period2 seconds after each close, so the mouth alternates between open for period and
 * closed for period2.
 */
using UnityEngine;
using System.Collections;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/PlayAnimOnTouch"), RequireComponent(typeof(Tappable))]
	public class PlayAnimOnTouch : GoonBehaviour
	{
		private AnimationState anim;
		
		[InitComponent] private Tappable tappable;

		[SerializeField] private Transform mixingTransform;
		[SerializeField] private Collider sheepEater;
		[SerializeField] private bool cycle;

		[SerializeField] private float period = 5.0f;
		[SerializeField] private float period2 = 2.0f;

		private void OnEnable()
		{
			tappable.Tap += OnTap;
		}

		private void OnDisable()
		{
			tappable.Tap -= OnTap;
		}

		private void Awake()
		{
			base.Awake();
			anim = animation["MouthOpen"];
		}

		private void Start()
		{
			// Layer 2 and the mixing transform let the mouth clip play over lower-layer clips
			// while moving only the transforms under mixingTransform.
			anim.layer = 2;
			anim.AddMixingTransform(mixingTransform);
			
			if (cycle) StartCoroutine(openMouth());
		}
		
		private void OnTap()
		{
			Debug.Log("OnTap");
			
			// A new tap replaces the earlier close (and the cycle, which the close starts again).
			StopAllCoroutines();
			
			animation["MouthOpen"].speed = 1;
			animation["MouthOpen"].time = 0;
			animation.CrossFade("MouthOpen");
			
			// While isTrigger is on, bodies pass through the collider and raise trigger events
			// instead of colliding.
			sheepEater.isTrigger = true;
			
			StartCoroutine(closeMouth());
		}
		
		private IEnumerator closeMouth()
		{
			yield return new WaitForSeconds(period);
			
			animation["MouthOpen"].speed = -1;
			// Closing plays the same clip backwards from its end.
			animation["MouthOpen"].time = animation["MouthOpen"].length;
			animation.CrossFade("MouthOpen");
			
			sheepEater.isTrigger = false;
			
			// Without cycle, the mouth stays closed until the next tap.
			if (cycle) StartCoroutine(openMouth());
		}
		
		private IEnumerator openMouth()
		{
			yield return new WaitForSeconds(period2);
			
			animation["MouthOpen"].speed = 1;
			animation["MouthOpen"].time = 0;
			animation.CrossFade("MouthOpen");
			
			sheepEater.isTrigger = true;
			
			StartCoroutine(closeMouth());
		}
	}
}
