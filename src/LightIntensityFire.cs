/*
 * Flickers a light by picking a new random intensity and range, each between its min and max, each
 * time the accumulated timer reaches rate.
 */
using UnityEngine;

namespace Goon
{
	public class LightIntensityFire : GoonBehaviour
	{
		private Light firelight;
		
		public float lightMinIntensity;
		public float lightMaxIntensity;
		
		public float lightMinRange;
		public float lightMaxRange;
		
		private float timer;
		public float rate;
		
		private void Start()
		{
			timer = 0f;
		}
		
		private void Update()
		{
			timer += TimeManager.DeltaTime();
			
			if(timer >= rate)
			{
				light.intensity = Random.Range(lightMinIntensity, lightMaxIntensity);
				light.range = Random.Range(lightMinRange, lightMaxRange);
				
				// Resetting to zero rather than subtracting rate drops any overshoot, so each
				// interval runs slightly past rate.
				timer = 0f;
			}
		}
	}
}
