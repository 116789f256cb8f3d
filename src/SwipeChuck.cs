// Own class of the game: throws a sheep or person along a flick and reports where it lands.
using System;
using UnityEngine;

namespace Goon
{
	/// <summary>
	/// A flick from Flickable throws the unit through its Rigidbody: up, and along the swipe on the
	/// ground plane. Hits are told apart by the other object's layer.
	/// </summary>
	public class SwipeChuck : GoonBehaviour
	{
		/// <summary>
		/// The events start as empty lambdas so they can be raised with no listener.
		/// </summary>
		public Action OnThrown = () => { };
		public Action OnCollideWithGround = () => { };
		public Action OnCollideWithWater = () => { };
		public Action OnCollideWithMonsterBody = () => { };

		/// <summary>
		/// Set by the eater, so a unit is swallowed once.
		/// </summary>
		public bool eaten;

		[SerializeField] protected float baseSpeed = 14.0f;
		[SerializeField] protected float speedScale = 1.0f;

		[InitComponent] protected Rigidbody rigid;
		[InitComponent] private Flickable flickable;

		/// <summary>
		/// In flight, from the throw until it lands on ground or water.
		/// </summary>
		public bool IsThrown { get; private set; }
		public bool ThrownOnce { get; private set; }
		public bool Swimming { get; private set; }

		protected virtual void OnEnable()
		{
			// A unit taken again from the pool starts on foot.
			eaten = false;
			ThrownOnce = false;
			Swimming = false;
			Settle();
			flickable.Flick += Throw;
		}

		protected virtual void OnDisable()
		{
			flickable.Flick -= Throw;
		}

		private void Throw(Vector2 flick)
		{
			if (IsThrown) return;

			IsThrown = true;
			ThrownOnce = true;
			rigid.isKinematic = false;
			// Screen x goes along world x and screen y along world z; the throw always goes up.
			Vector2 direction = flick.normalized;
			rigid.velocity = new Vector3(direction.x, 1, direction.y) * baseSpeed * speedScale;
			OnThrown();
		}

		private void OnCollisionEnter(Collision collision)
		{
			Hit(collision.gameObject.layer);
		}

		private void OnTriggerEnter(Collider other)
		{
			Hit(other.gameObject.layer);
		}

		/// <summary>
		/// Only a unit in flight reacts. Ground ends the flight when the unit comes down on it (the
		/// ground it was thrown from does not count), water ends it too; the monster's body does not.
		/// </summary>
		private void Hit(int layer)
		{
			if (!IsThrown) return;

			if (layer == LayerInfo.ground && rigid.velocity.y <= 0) {
				Settle();
				OnCollideWithGround();
			} else if (layer == LayerInfo.water) {
				Settle();
				Swimming = true;
				OnCollideWithWater();
			} else if (layer == LayerInfo.monsterBody) {
				OnCollideWithMonsterBody();
			}
		}

		/// <summary>
		/// Stops the flight: the body stays still until the next throw. Gravity is left alone
		/// (Prototype/LaserSheep switches it); a kinematic body does not fall.
		/// </summary>
		private void Settle()
		{
			IsThrown = false;
			rigid.velocity = Vector3.zero;
			rigid.isKinematic = true;
		}
	}
}
