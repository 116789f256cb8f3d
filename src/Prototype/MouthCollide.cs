/*
 * Destroys whatever collides with this object and counts the hits, drawing the running total as "N
 * points" in a box at the screen's top-left.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/MouthCollide")]
	public class MouthCollide : MonoBehaviour
	{
		private int testScore;

		private void Awake()
		{
			 testScore = 0;
		}

		private void OnCollisionEnter(Collision other)
		{

			Destroy(other.gameObject);
			testScore += 1;

		}
		private void OnGUI()
		{
			GUI.Box(new Rect(10, 10, 100, 100), testScore + " points");
		}


	}
}
