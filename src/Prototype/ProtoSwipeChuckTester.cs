/*
 * Lets the physics adjustor's broadcasts retune this swipe thrower. Each change is written to the
 * inherited field and to a static copy, which Start reapplies so that instances created later pick
 * up the last values.
 */
using UnityEngine;

namespace Goon.Prototype
{
	public class ProtoSwipeChuckTester : SwipeChuck
	{
		private static float _baseSpeed = 14.0f;
		private static float _speedScale = 1.0f;			// speedScale
		private static float _drag = 0.2f;					// Rigidbody drag
		
		private void Start()
		{
			// The statics start at base speed 14, scale 1 and drag 0.2 until a broadcast changes
			// them.
			OnBaseVelocityChanged(_baseSpeed);
			OnVelocityScaleChanged(_speedScale);
			OnDragChanged(_drag);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			PhysicsAdjustor.OnBaseVelocityChanged += OnBaseVelocityChanged;
			PhysicsAdjustor.OnVelocityScaleChanged += OnVelocityScaleChanged;
			PhysicsAdjustor.OnDragChanged += OnDragChanged;
		}
		
		protected override void OnDisable()
		{
			base.OnDisable();
			PhysicsAdjustor.OnBaseVelocityChanged -= OnBaseVelocityChanged;
			PhysicsAdjustor.OnVelocityScaleChanged -= OnVelocityScaleChanged;
			PhysicsAdjustor.OnDragChanged -= OnDragChanged;
		}

		private void OnBaseVelocityChanged(float value)
		{
			baseSpeed = _baseSpeed = value;
		}
		
		private void OnVelocityScaleChanged(float value)
		{
			speedScale = _speedScale = value;
		}
		
		private void OnDragChanged(float value)
		{
			// Drag goes straight onto the inherited rigidbody.
			rigid.drag = _drag = value;
		}
	}
}
