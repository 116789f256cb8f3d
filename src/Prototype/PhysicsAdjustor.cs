/*
 * Applies physics settings typed into four textboxes. Gravity goes straight onto Unity's global
 * Physics.gravity, while base velocity, velocity scale and drag are broadcast through static
 * actions to whatever listens.
 */
using UnityEngine;
using System;

namespace Goon.Prototype
{
	public class PhysicsAdjustor : MonoBehaviour
	{	
		[SerializeField] private dfTextbox tbGravity;
		[SerializeField] private dfTextbox tbBase;
		[SerializeField] private dfTextbox tbScale;
		[SerializeField] private dfTextbox tbDrag;

		#region LOBBY_SCREEN
		/// <summary>
		/// Empty default lambdas mean broadcasting never needs a null check.
		/// </summary>
		public static Action<float> OnBaseVelocityChanged = (a) => { return; };
		public static Action<float> OnVelocityScaleChanged = (a) => { return; };
		public static Action<float> OnDragChanged = (a) => { return; };
		#endregion

		public void Gravity(float value)
		{
			Physics.gravity = new Vector3(0, value, 0);
		}

		public void BaseVelocity(float value)
		{
			OnBaseVelocityChanged(value);
		}

		public void VelocityScale(float value)
		{
			OnVelocityScaleChanged(value);
		}

		public void Drag(float value)
		{
			OnDragChanged(value);
		}

		/// <summary>
		/// float.Parse throws on text that isn't a number, and the fields after it are then not
		/// applied.
		/// </summary>
		public void UpdateFields()
		{
			Gravity(	float.Parse(tbGravity.Text));
			BaseVelocity(	float.Parse(tbBase.Text));
			VelocityScale(	float.Parse(tbScale.Text));
			Drag(	float.Parse(tbDrag.Text));
		}
	}
}
