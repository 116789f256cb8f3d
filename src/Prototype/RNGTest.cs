/*
 * Fills two labels with ten numbers each: one list from a Mersenne Twister with a fixed seed,
 * which repeats on every run, and one from an unseeded generator for comparison.
 */
using UnityEngine;

namespace Goon.Prototype
{
	public class RNGTest : MonoBehaviour
	{
		[SerializeField] private dfLabel label1;
		[SerializeField] private dfLabel label2;

		private const uint SEED = 1337;

		private MersenneTwister rng1;
		private MersenneTwister rng2;

		private void Awake()
		{
			rng1 = new MersenneTwister(SEED);
			rng2 = new MersenneTwister();
		}

		private void Start()
		{
			string t = "Seeded:\n";
			for(int i = 0; i < 10; i++)
			{
				t += rng1.NextUInt(99) + "\n";
			}
			
			label1.Text = t;
			
			t = "Unseeded:\n";
			
			for(int i = 0; i < 10; i++)
			{
				t += rng2.NextUInt(99) + "\n";
			}
			
			label2.Text = t;
		}
	}
}
