/*
 * A component with empty Start and Update methods, so it has no behaviour of its own.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/SheepEater")]
	public class SheepEater : MonoBehaviour
	{
		private void Start()
		{

		}
		
		private void Update()
		{

		}
	}
}
