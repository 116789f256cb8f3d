/*
 * Maps the slider's value onto C by interpolating from A to B, so 0.5 gives their midpoint.
 */
using UnityEngine;

namespace Goon.Prototype
{
	public class LerpTest : GoonBehaviour
	{
		[InitComponent] private dfSlider slider;

		[SerializeField] private float A;
		[SerializeField] private float B;
		public float C;

		public void OnSliderValueChanged()
		{
			C = Mathf.Lerp(A, B, slider.Value);
		}
	}
}
